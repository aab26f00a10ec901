/*
 * Keeps one shared record of the farm plots. Each plot's object in plants carries its crop and
 * growth stage in the Animator integers kind and time, and dayPlants holds its planting day at the
 * same index. The player's planting code calls Plant and Harvest for single plots. The day manager
 * calls PlantGrow once per new day to move every stage forward from the growth table.
 */
using UnityEngine;

public class PlantManager : MonoBehaviour
{
    //实例化
    public static PlantManager instancePlant;

    //所有植物
    public GameObject[] plants;
    /// <summary>
    /// Indexed in step with plants, so it needs at least as many entries.
    /// </summary>
    public int[] dayPlants;

    //植物kind生长天数
    private int[,] plantsKind = new int[,]
    {
        {100,100,100,100,100,100,100},      //无作物
        {1,2,3,3,3,3,3},
        {1,2,3,3,3,3,3}
    };
    public void Awake()
    {
        if (instancePlant == null)
        {
            instancePlant = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {

    }

    void Update()
    {
        
    }

    //种植某植物
    public void Plant(int element, int kind)
    {
        Animator anim = plants[element].GetComponent<Animator>();
        anim.SetInteger("kind", kind);
        // Stage 1 marks a fresh seed that PlantGrow raises later.
        anim.SetInteger("time", 1);
        dayPlants[element] = DayManager.instanceDay.day;
    }

    //收获某植物
    public void Harvest(int element)
    {
        Animator anim = plants[element].GetComponent<Animator>();
        anim.SetInteger("kind", 0);
        anim.SetInteger("time", 0);
        dayPlants[element] = 0;
    }

    //每天生长
    public void PlantGrow()
    {
        for (int i = 0; i < plants.Length; i++)
        {
            Animator anim = plants[i].GetComponent<Animator>();
            // Each check overwrites the one before, so the highest stage reached wins; e.g. kind 2
            // planted on day 5 gets stage 2 on day 6, 3 on day 7 and 7 from day 8, because columns
            // 2 to 5 all hold 3.
            if (DayManager.instanceDay.day >= dayPlants[i] + plantsKind[anim.GetInteger("kind"),0])
            {
                anim.SetInteger("time", 2);
            }
            if (DayManager.instanceDay.day >= dayPlants[i] + plantsKind[anim.GetInteger("kind"), 1])
            {
                anim.SetInteger("time", 3);
            }
            if (DayManager.instanceDay.day >= dayPlants[i] + plantsKind[anim.GetInteger("kind"), 2])
            {
                anim.SetInteger("time", 4);
            }
            if (DayManager.instanceDay.day >= dayPlants[i] + plantsKind[anim.GetInteger("kind"), 3])
            {
                anim.SetInteger("time", 5);
            }
            if (DayManager.instanceDay.day >= dayPlants[i] + plantsKind[anim.GetInteger("kind"), 4])
            {
                anim.SetInteger("time", 6);
            }
            if (DayManager.instanceDay.day >= dayPlants[i] + plantsKind[anim.GetInteger("kind"), 5])
            {
                anim.SetInteger("time", 7);
            }
        }
    }
    
}
