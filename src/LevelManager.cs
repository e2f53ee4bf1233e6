/// <summary>
/// Lazily created singleton holding the level number, surviving scene loads.
/// </summary>
public class LevelManager  {

	private static LevelManager instance;

	public int levelNumber = 0;

	public static LevelManager Instance {
		get {
			if (instance == null) {
				instance = new LevelManager ();
			}
			return instance;
		}
	}
}
