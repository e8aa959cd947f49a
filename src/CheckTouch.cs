/*
 * Turns a swipe that begins off the UI into one tweened camera move per press. Update records
 * where the press starts and tracks the pointer while the state is touch. Once the distance passes
 * the threshold, toAddFingerAction sets the state to add, which ignores the rest of the press, and
 * steps the camera by maxX, clamped to plus or minus maxX.
 */
using UnityEngine;
using DG.Tweening;

///<summary>
///屏幕手指动作检测和摄像头缓动动画
///</summary>
///<remarks>
///摄像头视角移动
///</remarks>
public class CheckTouch : MonoBehaviour
{
	private float fingerActionSensitivity = Screen.width * 0.05f;// 屏幕上滑的灵敏度设置为屏幕宽度的手指行进距离
	private int FINGER_STATE_TOUCH = 1; //手指触碰态
	private int FINGER_STATE_ADD = 2; //手指动作被展示，屏幕被点击完成了缓动，不得继续读取手指动作
	private float maxX = 3.9f; //摄像头往左往右可以移动的最大值
	//记录上划前的手指坐标
	private float fingerBeginX;
	private float fingerBeginY;
	//记录上滑中的手指坐标
	private float fingerCurrentX;
	private float fingerCurrentY;
	//计算上滑中的手指坐标差
	private float fingerSegmentX;
	private float fingerSegmentY;
	//测量手指动作的状态
	private int fingerTouchState;
	private int FINGER_STATE_NULL = 0; //手指的动作满足要求后直接跳过测量

	private bool clickedUI;
	public Transform maincamera;  //摄像头位置

	void Start()
	{
		//上划灵敏度更新
		fingerActionSensitivity = Screen.width * 0.05f;

		fingerBeginX = 0.0f;
		fingerBeginY = 0.0f;
		fingerCurrentX = 0.0f;
		fingerCurrentY = 0.0f;
		fingerSegmentX = 0.0f;
		fingerSegmentY = 0.0f;
		fingerTouchState = FINGER_STATE_NULL;

		// Scales the limit by aspect ratio: 1920x1080 gives 1080/1920/0.5625 = 1, so maxX stays
		// 3.9, while 1440x1080 gives 1.333, so maxX becomes 5.2.
		maxX = (float)Screen.height / Screen.width / 0.5625f * maxX;
	}


	void Update()
	{

		if (Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
			// The mouse has no finger id, so -1 makes the UI check use the mouse pointer.
			int pointerId = Input.touchCount > 0 ? Input.GetTouch(0).fingerId : -1;
			//当用户开始触控屏幕时检测本次触控是否在UI上开始
			if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(pointerId))
			{
				//检测有UI在触屏点上渲染，true：不执行滑动触控监测
				clickedUI = true;
			}
			else
			{
				//直到本轮完成滑动触控监测后，该结束再解除监测屏蔽
			 	clickedUI = false;
			}
		}
		// clickedUI keeps its value until the next press begins, so a press that started on UI is
		// ignored for its whole length.
		if (clickedUI)
		{
			return;
		}
		
		//---  检测手指动作  ---
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			// Only an idle state starts a new measurement; after a move fires, the press stays in
			// the add state until release.
			if (fingerTouchState == FINGER_STATE_NULL)
			{
				//记录手指动作前的坐标
				fingerTouchState = FINGER_STATE_TOUCH;
				fingerBeginX = Input.mousePosition.x;
				fingerBeginY = Input.mousePosition.y;
			}
		}

		//记录手指当前的坐标
		if (fingerTouchState == FINGER_STATE_TOUCH)
		{
			fingerCurrentX = Input.mousePosition.x;
			fingerCurrentY = Input.mousePosition.y;
			//计算手指在上滑的过程中走过的距离
			fingerSegmentX = fingerCurrentX - fingerBeginX;
			fingerSegmentY = fingerCurrentY - fingerBeginY;
		}

		//检测手指走过的上滑距离是否满足灵敏度要求
		if (fingerTouchState == FINGER_STATE_TOUCH && ((fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY) > fingerActionSensitivity * fingerActionSensitivity))
		{
			// ---  满足要求执行上滑动作  --- 
			toAddFingerAction();
		}

		//手指结束动作，无论执行动作与否，测量归零
		if (Input.GetKeyUp(KeyCode.Mouse0))
		{
			fingerTouchState = FINGER_STATE_NULL;
		}
	}


	//开启上滑动作
	void toAddFingerAction()
	{
		fingerTouchState = FINGER_STATE_ADD;

		//执行上滑动作前，校验一次哪个方向的走位更远，需要调整摄像头视角的幅度更大
		if (Mathf.Abs(fingerSegmentX) > Mathf.Abs(fingerSegmentY))
		{
			fingerSegmentY = 0.0f;
		}
		else
		{
			fingerSegmentX = 0.0f;
		}



		//根据不同方向执行摄像头动画
		//确定水平的方向位移距离
		if (fingerSegmentX > 0)
		{
			//摄像头水平方向 往左移
			//平滑动画幅度
			float moveX = maxX;
			// A rightward swipe moves the camera left. From x = 0 the target is -3.9; from -3.9 it
			// would be -7.8, so it clamps to -3.9 and no tween starts.
			moveX = 0.0f - moveX + maincamera.position.x; //此动作为【往左】减法，需用负数加法负负得正，故左移的校验边界为【负】值
			if (moveX < (0.0f - maxX))
			{
				moveX = 0.0f - maxX;
			}
			if (maincamera.position.x != moveX)
			{
				maincamera.DOLocalMoveX(moveX, 1);
			}
		}
		else if (fingerSegmentX < 0)
		{
            //摄像头水平方向 往右移
			float moveX = maxX;
			// A leftward swipe moves the camera right, clamped to maxX.
			moveX = moveX + maincamera.position.x;
			if (moveX > maxX)
			{
				moveX = maxX;
			}
			if (maincamera.position.x != moveX)
			{
				maincamera.DOLocalMoveX(moveX, 1);
			}

        }

	}

}
