/// <summary>
/// 野外女
/// </summary>
public class DateGameObserverWalkGirl : DateGameObserverWalkWoman
{
    

    /// <summary>
    /// Keeps the walking observer's timing but uses the girl run animation, gym dress and a 2.5
    /// second base time.
    /// </summary>
    protected override void InitInfo()
    {
        RoleId = Game.GameRoleID.Tallenor;
        RoleName = "DateGameObserverWalkGirl";
        RoleAnimPath = "Animator/girl_run";
        GymDress = true;
        _BaseTime = 2.5f;
    }

    
}
