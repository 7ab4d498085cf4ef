/// <summary>One task of mission_config: the scene it is done in (a TallenorSceneID name) and its text key.</summary>
public class TaskConfigdata
{
    public string scene;
    public string task;
}
