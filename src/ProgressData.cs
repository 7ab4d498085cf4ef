/// <summary>The star progress module's shared data object, bound by ProgressModule for the scenes' views.</summary>
public class ProgressData
{
}
