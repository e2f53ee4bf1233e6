/// <summary>
/// Scenes a LoadingScene may load; each name matches its level name.
/// </summary>
public enum SceneToLoad{MainMenu,LevelSelection}
