/*
 * Each frame, copies the target's local x and y onto this object's local position, forcing z to
 * zero.
 */
using UnityEngine;

public class GameStarMoveView: MonoBehaviour
{
    public Transform targetTrans;
    public GameStarMoveView()
    {
    }

    void Update()
    {
		if(targetTrans != null)
		{
		    transform.localPosition = new Vector3(targetTrans.localPosition.x,targetTrans.localPosition.y,0);
		}
    }
}
