/*
 * When the animator leaves a state, role_worktosleep calls RoleAni.ShowBeizi; any other anitype
 * hides the animated object and, unless it is other, passes anitype to GameLogic.PlayGetNumAni.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

///<summary>
///动画状态机控制
///</summary>
///<remarks>
///动画结束
///</remarks>
public class AniFinishEvent : StateMachineBehaviour
{
    public string anitype = null;  
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        //动画播放结束后隐藏这个状态机控制的物体
        if (anitype == "role_worktosleep")
        {
            RoleAni.ShowBeizi();
        }
        else
        {
            animator.transform.gameObject.SetActive(false);
            if (anitype != "other")
            {
                GameLogic.PlayGetNumAni(anitype);
            }
        }
    }
}
