/// <summary>
/// 野外男
/// </summary>
public class DateGameObserverWalkBoy : DateGameObserverWalkWoman
{
    /// <summary>
    /// Keeps the walking observer's timing but uses the boy run animation, gym dress and a 2.5
    /// second base time.
    /// </summary>
    protected override void InitInfo()
    {
        RoleId = Game.GameRoleID.Mark;
        RoleName = "DateGameObserverWalkBoy";
        RoleAnimPath = "Animator/boy_run";
        GymDress = true;
        _BaseTime = 2.5f;
    }
}
