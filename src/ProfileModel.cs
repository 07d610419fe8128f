using System.Collections;

[System.Serializable]
public class ProfileModel
{
	public int Uid;
	public string UserName;
	public long Money;
	public string VipPoint;
	public string PhoneNumber;
	public string EmailAdress;
	public string IdCard;
	public string FullName;
	public int Sex;

	/// <summary>
	/// Reply 67: "3" uid, "4" user name and "5" money are required; "i" VIP points and the keys
	/// request 68 sends ("a" full name, "b" e-mail, "c" phone, "d" id card, "g" sex, 0 male) are
	/// read when present.
	/// </summary>
	public void PasterDataInGame(IDictionary response)
	{
		Uid = int.Parse(response["3"].ToString());
		UserName = response["4"].ToString();
		Money = long.Parse(response["5"].ToString());
		if (response["i"] != null)
		{
			VipPoint = response["i"].ToString();
		}
		if (response["a"] != null)
		{
			FullName = response["a"].ToString();
		}
		if (response["b"] != null)
		{
			EmailAdress = response["b"].ToString();
		}
		if (response["c"] != null)
		{
			PhoneNumber = response["c"].ToString();
		}
		if (response["d"] != null)
		{
			IdCard = response["d"].ToString();
		}
		if (response["g"] != null)
		{
			Sex = int.Parse(response["g"].ToString());
		}
	}
}
