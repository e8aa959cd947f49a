/*
 * Keeps the last started instance in a static field so ShowBeizi can activate its quilt object.
 */
using UnityEngine;

///<summary>
///角色动画：工作后睡觉时盖上被子
///</summary>
public class RoleAni : MonoBehaviour
{
    public Transform beizi; // 被子
    static RoleAni role;

    void Start()
    {
        role = this;
    }

    public static void ShowBeizi()
    {
        role.beizi.gameObject.SetActive(true);
    }
}
