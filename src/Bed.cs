using UnityEngine;
using UnityEngine.UI;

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
