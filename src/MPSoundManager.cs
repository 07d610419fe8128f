
public class MPSoundManager
{
	public static MPSoundManager getInstance() { return default; }
	public void PlaySound(string name) { }
}
