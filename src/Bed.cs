/*
 * Any collider entering this trigger makes the day manager skip to the next day.
 */
using UnityEngine;

public class Bed : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        DayManager.instanceDay.Sleeping();
    }
}
