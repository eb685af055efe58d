/// <summary>
/// A lazily created singleton, kept in a static field so it outlives scene loads, that holds the
/// score and life systems and the game-wide flags scripts share. getInstance builds it on first
/// call and runs Init; the constructor logs an error if an instance already exists.
/// </summary>
public class DataManager
{
	private ScoreSystem _scoreSystem;
	private LifeSystem  _lifeSystem;

    public bool multiPlayer;
    public bool reverseKeysPlayerOne;
    public bool reverseKeysPlayerTwo;
    public bool slowTime;
    public bool slowPlayerOne;
    public bool slowPlayerTwo;
    public bool ifSoundMuted;

	public DataManager ()
	{
		if (_INSTANCE != null)
		{
			UnityEngine.Debug.LogError("Singleton use DataManager.getInstance()");
		}
	}

	public static DataManager getInstance()
	{
		if (_INSTANCE == null)
		{
			_INSTANCE = new DataManager();
			_INSTANCE.Init();
		}
		return _INSTANCE;
	}

	private void Init()
	{
		_scoreSystem = new ScoreSystem();
		_scoreSystem.Reset();

		_lifeSystem = new LifeSystem();
		_lifeSystem.Reset();
	}

	public ScoreSystem scoreSystem { get { return _scoreSystem; } }
	public LifeSystem  lifeSystem  { get { return _lifeSystem; } }

	private static DataManager _INSTANCE = null;
}
