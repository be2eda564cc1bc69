/// <summary>
/// Lives for the whole run; holds the character chosen in Scene1 for the later scenes' Start.
/// </summary>
public class GameManager 
{
	public static GameManager Instance=new GameManager();
	public string charName;
}
