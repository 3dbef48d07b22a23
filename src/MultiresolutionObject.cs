/*
 * Forces landscape orientation and widens the object so a layout made for 800×480 keeps its look
 * on other aspect ratios. Start scales its own X scale and X position once, and MultiScaleX
 * applies the same factor only to another object's X position.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
    public float x;
    public float y;

	void Start () {
	   Screen.orientation = ScreenOrientation.LandscapeLeft;
	   
	   float tmp_width = Screen.width;//获取屏幕的宽度
	   float tmp_height = Screen.height;
	   float tmp_x = transform.localScale.x;
	   
	   // The factor is 480/800 × width/height, so it is 1 at 800×480 and about 1.067 at 1280×720.
	   float tmp_scale_x = tmp_x * 480/800 *tmp_width/tmp_height;

	   transform.localScale = new Vector3(tmp_scale_x, transform.localScale.y, transform.localScale.z);
	   
	   float tmp_position_x = transform.localPosition.x * 480/800 *tmp_width/tmp_height;
	   transform.localPosition = new Vector3(tmp_position_x, transform.localPosition.y, transform.localPosition.z);
	   
	}

    /// <summary>
    /// 用于在screen分辨率不一样时使图片转化成横屏
    /// </summary>
    /// <param name="obj"></param>
    public static void MultiScaleX(GameObject obj)
    {
        float tmp_width = Screen.width;//获取屏幕的宽度
        float tmp_height = Screen.height;
        float position_x = obj.transform.localPosition.x * 480 / 800 * tmp_width / tmp_height;
        obj.transform.localPosition = new Vector3(position_x, obj.transform.localPosition.y, obj.transform.localPosition.z);
    }
}
