/*
 * Watches which farm plot the player's trigger overlaps. It marks that plot ready to plant when it
 * is empty, or ready to harvest when its growth stage is 7 or more. On Space it plays the player's
 * action animation and asks the plant manager to plant or harvest that plot. The index found in
 * this plants array is used directly in the plant manager's arrays, so both must list the plots in
 * the same order.
 */
using UnityEngine;

public class PlayerPlant : MonoBehaviour
{
    //检测植物
    public GameObject[] plants;

    public GameObject player;
    private Animator anim;

    //可以种/收
    public bool isPlant;
    public bool isHarvest;

    //玩家旁植物序号
    public int i;

    void Start()
    {
        anim = player.GetComponent<Animator>();         //用于种/收
    }

    void Update()
    {
        clickPlant();
        clickHarvest();
    }

    private void FixedUpdate()
    {
        
    }

    //是否可以种/收
    public void OnTriggerStay2D(Collider2D collision)
    {
        for(int i = 0; i < plants.Length; i++)
        {
            if (collision.CompareTag("Plant") && collision.Equals(plants[i].GetComponent<BoxCollider2D>()) && PlantManager.instancePlant.plants[i].GetComponent<Animator>().GetInteger("kind") == 0)
            {
                isPlant = true;
                isHarvest = false;
                // The loop variable i shadows the field, hence this.i.
                this.i = i;
            }else if (collision.CompareTag("Plant") && collision.Equals(plants[i].GetComponent<BoxCollider2D>()) && PlantManager.instancePlant.plants[i].GetComponent<Animator>().GetInteger("time") >= 7)
            {
                isHarvest = true;
                isPlant = false;
                this.i = i;
            }
        }
    }

    //点击释放播放动画，播放后状态
    public void clickPlant()
    {
        if (Input.GetKeyDown(KeyCode.Space) && isPlant)
        {
            anim.SetBool("isDo", true);
            // Always plants kind 2; isPlant is cleared here, so clickHarvest in the same Update
            // acts only if isHarvest was set instead.
            PlantManager.instancePlant.Plant(i, 2);
            isPlant = false;
            i = -1;
        }
    }
    public void clickHarvest()
    {
        if (Input.GetKeyDown(KeyCode.Space) && isHarvest)
        {
            anim.SetBool("isDo", true);
            PlantManager.instancePlant.Harvest(i);
            isHarvest = false;
            i = -1;
        }
    }

    //离开区域后状态
    public void OnTriggerExit2D(Collider2D collision)
    {
        // Any collider leaving clears both flags, whichever plot it was.
        isHarvest = false;
        isPlant = false;
    }
}
