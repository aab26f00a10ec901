/*
 * Keeps the game clock as one shared instance. Each real second adds timeInterval to timeNow, and
 * both passing timeInOneDay and sleeping start a new day. A new day grows all plants through the
 * plant manager and rewrites the day label on clockDay.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayManager : MonoBehaviour
{
    public int day;
    public int timeNow;

    public int timeInOneDay;
    public int timeInterval;

    public GameObject clockDay;

    private float timeStart;

    public static DayManager instanceDay;

    /// <summary>
    /// The first instance becomes instanceDay and later copies destroy their object; other scripts
    /// reach the clock only through this field.
    /// </summary>
    public void Awake(){
        if(instanceDay == null)
        {
            instanceDay = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start()
    {
        timeStart = Time.time;
    }

    void Update()
    {
        TimePassing();
    }

    //时间流逝
    public void TimePassing()
    {
        //时间增加
        if(Time.time > timeStart + 1)
        {
            timeNow += timeInterval;
            timeStart = Time.time;
        }
        //一天结束
        if(timeNow > timeInOneDay)
        {
            // Example: with timeInterval 10 and timeInOneDay 100, timeNow reaches 110 on the
            // eleventh tick, wraps to 10 and day goes up by one.
            timeNow = timeInterval;
            day += 1;
            //全地图植物生长
            PlantManager.instancePlant.PlantGrow();
            //更新时间
            clockDay.GetComponent<Text>().text = "Day " + day;
        }

    }
    //睡觉
    public void Sleeping()
    {
        day += 1;
        // Sleeping starts the new day at a fixed time of 360 rather than at timeInterval.
        timeNow = 360;
        //全地图植物生长
        PlantManager.instancePlant.PlantGrow();
        //更新时间
        clockDay.GetComponent<Text>().text = "Day " + day;
    }
}
