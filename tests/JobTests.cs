/*
 * Drives a fresh Farm through Play with key strings and checks the results through positions,
 * Animator parameters, the clock hand, the day text and the static DayManager and PlantManager
 * instances. xUnit builds a new JobTests, and so a new Farm, for each test, which resets the
 * shared scene and statics. Expected numbers follow from the Farm layout: the player is at 0, the
 * plots are at 2, 4 and 6, the bed is at 10, the camera edges are -2 and 8, and each walk key
 * lasts one second.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//one class: the tests share the scene and the singletons, so they run one after another
public class JobTests
{
    Farm farm = new Farm();

    float X(GameObject go) { return go.transform.position.x; }
    Animator Plot(int i) { return farm.plots[i].GetComponent<Animator>(); }
    Animator Player() { return farm.player.GetComponent<Animator>(); }

    [Fact]
    public void Walk()
    {
        farm.Play("d");
        Assert.Equal(2, X(farm.player), 1);
        Assert.Equal(1, Player().GetFloat("isRun"));
        farm.Play("a a");
        Assert.Equal(-2, X(farm.player), 1);
        Assert.Equal(-1, farm.player.transform.localScale.x);
        farm.Play("w");
        Assert.Equal(0, Player().GetFloat("isRun"));
        Assert.Equal(-1, farm.player.transform.localScale.x);
    }

    [Fact]
    public void ActionLock()
    {
        farm.Play("d space");
        Assert.True(Player().GetBool("isDo"));
        //half a second held by the action, then canMove frees it
        farm.Play("d");
        Assert.False(Player().GetBool("isDo"));
        // Half of the second's move is lost to the lock: 2 + 2 × 0.5 = 3.
        Assert.Equal(3, X(farm.player), 1);
    }

    [Fact]
    public void CameraFollow()
    {
        farm.Play("d");
        Assert.Equal(X(farm.player), X(farm.cameraObj));
        farm.Play("d d d d");
        Assert.Equal(8, X(farm.cameraObj));
        farm.Play("a a a a a a a a");
        // The player ends at 10 - 16 = -6, past leftEdge, so the camera is expected to stop at -2.
        Assert.Equal(-2, X(farm.cameraObj));
    }

    [Fact]
    public void RuinParallaxAndFade()
    {
        farm.Play("d");
        // A player at 2 gives -4 + 2 / 5 = -3.6, checked to three decimals.
        Assert.Equal(-4 + X(farm.player) / 5, X(farm.ruin), 3);
        farm.Play("a a a");
        Assert.Equal(0.5f, farm.ruin.GetComponent<SpriteRenderer>().color.a);
        float x = X(farm.ruin);
        farm.Play("a a");
        Assert.Equal(x, X(farm.ruin));
        Assert.Equal(1, farm.ruin.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void TimeAndDays()
    {
        farm.Play("d space");
        Assert.Equal(370, DayManager.instanceDay.timeNow);
        // Bounded, so a day that never turns fails the assert instead of looping forever.
        for (int n = 0; n < 200 && DayManager.instanceDay.day == 1; n++)
        {
            farm.Play("w");
        }
        Assert.Equal(2, DayManager.instanceDay.day);
        Assert.Equal(10, DayManager.instanceDay.timeNow);
        Assert.Equal("Day 2", farm.dayText.GetComponent<Text>().text);
        Assert.Equal(2, Plot(0).GetInteger("time"));
    }

    [Fact]
    public void ClockHand()
    {
        farm.Play("w w");
        Assert.Equal(370, DayManager.instanceDay.timeNow);
        // The expected angle matches -370 × 360 / 1440 = -92.5.
        Assert.Equal(-92.5f, farm.hand.GetComponent<RectTransform>().localEulerAngles.z);
    }

    [Fact]
    public void Sleep()
    {
        // Five seconds to the right bring the player to x 10, onto the bed.
        farm.Play("d d d d d");
        Assert.Equal(2, DayManager.instanceDay.day);
        Assert.Equal(360, DayManager.instanceDay.timeNow);
        Assert.Equal("Day 2", farm.dayText.GetComponent<Text>().text);
    }

    [Fact]
    public void Plant()
    {
        // At x 0 no plot overlaps the player, so nothing is planted and no action starts.
        farm.Play("space");
        Assert.Equal(0, Plot(0).GetInteger("kind") + Plot(1).GetInteger("kind") + Plot(2).GetInteger("kind"));
        Assert.False(Player().GetBool("isDo"));
        farm.Play("w d space");
        Assert.Equal(2, Plot(0).GetInteger("kind"));
        Assert.Equal(1, Plot(0).GetInteger("time"));
        Assert.Equal(1, PlantManager.instancePlant.dayPlants[0]);
    }

    [Fact]
    public void Grow()
    {
        farm.Play("d space w d d d d");
        Assert.Equal(2, Plot(0).GetInteger("time"));
        farm.Play("a d");
        Assert.Equal(3, Plot(0).GetInteger("time"));
        farm.Play("a d");
        Assert.Equal(4, DayManager.instanceDay.day);
        Assert.Equal(7, Plot(0).GetInteger("time"));
    }

    [Fact]
    public void Harvest()
    {
        farm.Play("d space w space");
        Assert.Equal(1, Plot(0).GetInteger("time"));
        // Three trips onto the bed (to 10, then to 8 and back twice) pass days; four steps left
        // return the player to x 2, over plot 0.
        farm.Play("w d d d d a d a d a a a a");
        //an empty plot beside the ripe one: one press plants it, the next harvests
        farm.plots[1].transform.position = new Vector3(2.6f, 0, 0);
        farm.Play("w space");
        Assert.Equal(7, Plot(0).GetInteger("time"));
        Assert.Equal(2, Plot(1).GetInteger("kind"));
        farm.Play("space");
        Assert.Equal(0, Plot(0).GetInteger("kind"));
        Assert.Equal(0, Plot(0).GetInteger("time"));
        Assert.Equal(0, PlantManager.instancePlant.dayPlants[0]);
    }
}
