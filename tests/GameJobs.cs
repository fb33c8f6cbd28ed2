using System.Linq;
using UnityEngine;
using Xunit;

public class GameJobs
{
    [Fact]
    public void G9_a_ball_paints_the_food_it_hits_and_counts_its_sauce()
    {
        var play = new Play().Level(1);
        var burger = play.WaitFor(Food.BURGER);
        play.Shoot(burger);
        Assert.Equal(new Color(0.8f, 0.1f, 0.1f), Play.Paint(burger.gameObject));
        Assert.Empty(Object.FindObjectsOfType<Rigidbody>());
        play.ChangeSauceTo(SauceManager.MUSTARD);
        play.Shoot(burger);
        Assert.Equal("correct", burger.correctWrongRend.sprite.name);
        Assert.Equal("1", Play.Find("Done1").GetComponent<UnityEngine.UI.Text>().text);
    }
}
