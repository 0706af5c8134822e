/// <summary>
/// One instance shared by every scene.
/// </summary>
public class LevelManager
{
    private static LevelManager instance;

    public static LevelManager GetInstance()
    {
        if (instance == null)
        {
            instance = new LevelManager();
        }

        return instance;
    }
}
