/*
 * Each HideOrShow call toggles the target objects and shows the applied state as text; the first
 * call hides them.
 */
using UnityEngine;
using UnityEngine.UI;

public class FrameTest : MonoBehaviour
{
    [SerializeField]
    private GameObject[] _targetObj;
    
    [SerializeField]
    private Text _ObjState;

    private bool _isShow = false;

    public void HideOrShow()
    {
        foreach (var obj in _targetObj)
        {
            obj.SetActive( _isShow );
        }
        _ObjState.text = _isShow ? "true" : "false";
        _isShow = !_isShow;
    }
}
