public abstract class SingletonBase
{
    /// <summary>
    /// Unity never calls this on its own, since this is no MonoBehaviour.
    /// </summary>
    public virtual void Update()
    {

    }
    /// <summary>
    /// 添加监听
    /// </summary>
    protected virtual void AddListener()
    {

    }
    /// <summary>
    /// 移除监听
    /// </summary>
    protected virtual void RemoveListener()
    {

    }
    /// <summary>
    /// Abstract, so every service must supply its own setup.
    /// </summary>
    public abstract void Init();
}
