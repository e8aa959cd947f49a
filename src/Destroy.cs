using UnityEngine;

///<summary>
///自我销毁
///</summary>
///<remarks>
///销毁已经生产和展现结束的子项目
///</remarks>
public class Destroy : MonoBehaviour
{
    public float DestroyDelay = 1f;

    void Start()
    {
        //延迟DestroyDelay秒后销毁物体
        Invoke("DestroySelf", DestroyDelay);
    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
    }

    void Update()
    {

    }
}
