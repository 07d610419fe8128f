using System.Collections;

public class ProfileModel
{
	public int Uid;
	public string PhoneNumber;
	public string EmailAdress;
	public string IdCard;
	public string FullName;
	public int Sex;
	public void PasterDataInGame(IDictionary response) { }
}
