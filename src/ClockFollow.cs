/*
 * Turns this UI element around its z axis so that one full turn matches one day of the day
 * manager's time.
 */
using UnityEngine;

public class ClockFollow : MonoBehaviour
{
    private int time;
    private RectTransform rt;
    void Start()
    {
        rt = GetComponent<RectTransform>();
    }

    void Update()
    {
        timeFollowing();
    }

    //时间旋转
    public void timeFollowing()
    {
        time = DayManager.instanceDay.timeNow;
        // The angle is negative, so it turns clockwise; e.g. with timeInOneDay 1440 and timeNow
        // 360 it sits at -90 degrees.
        rt.localEulerAngles = new Vector3(rt.rotation.x, rt.rotation.y, -(time * 360f) / DayManager.instanceDay.timeInOneDay);
    }
}
