// The play session: one for the whole run, so it lasts across scene loads.
public class GameManager
{
	public static readonly GameManager Instance = new GameManager();
	public int CurrentLevel;
	public int SessionStatus;
}
