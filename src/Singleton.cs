/// <summary>
/// Creates one T per type argument through Activator on first GetInstance and runs its Init once.
/// </summary>
public abstract class Singleton<T> : SingletonBase where T : SingletonBase, new()
{
    private static T m_instance;

    protected Singleton()
    {
    }

    public static T GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = System.Activator.CreateInstance<T>();
            m_instance.Init();
        }
        return m_instance;
    }
}
