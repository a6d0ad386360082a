/*
 * Checks what the scene shows: the extras and randoms buttons, shortened coin numbers, the click
 * text's per-frame animation, and the cosmetic following the shibe. Each test reads the started
 * scene from SceneTest and, where the behaviour runs per frame, advances it with Frame.
 */
using UnityEngine;
using Xunit;

public class DisplayTests : SceneTest
{
    [Fact]
    public void Extras_and_randoms_get_a_button_each_with_name_description_and_icon()
    {
        Assert.Equal(2, scene.extras.buttonExtras.Length);
        ExtraScript extra = scene.extras.buttonExtras[1].GetComponent<ExtraScript>();
        Assert.Equal("Sunglasses", extra.name.text);
        Assert.Equal("Cool shades", extra.description.text);
        Assert.Same(scene.extras.extras[1].image, extra.icon.sprite);
        // Each generated extras button must sit under the object named "extras".
        Assert.Equal("extras", Parent(scene.extras.buttonExtras[1]));

        Assert.Equal(2, scene.randoms.buttonRandoms.Length);
        RandomScript random = scene.randoms.buttonRandoms[0].GetComponent<RandomScript>();
        Assert.Equal("Mystery Box", random.name.text);
        Assert.Equal("Something random", random.description.text);
        Assert.Same(scene.randoms.randoms[0].image, random.icon.sprite);
    }

    [Fact]
    public void Coin_numbers_are_shortened_and_doubles_saved()
    {
        Assert.Equal("398", coinhandler.KMBMaker(398.107));
        Assert.Equal("1.5K", coinhandler.KMBMaker(1500));
        Assert.Equal("2.35M", coinhandler.KMBMaker(2345678));
        // Values are rounded to at most two decimals after scaling: 2345678 becomes 2.345678M,
        // shown as 2.35M, and 7e9 drops its trailing zeros to 7B.
        Assert.Equal("7B", coinhandler.KMBMaker(7e9));

        scene.coins.SetDouble("Pi", 3.141592653589793);
        // The double is stored as a string with all its digits, so it reads back without losing
        // precision.
        Assert.Equal("3.141592653589793", PlayerPrefs.GetString("Pi"));
    }

    [Fact]
    public void Click_text_rises_and_fades_each_frame_until_reset()
    {
        scene.Frame();
        scene.Frame();
        // After two frames the text has risen to y = 1 and faded to alpha 0.9.
        Assert.Equal(1f, scene.clicktext.transform.localPosition.y, 5);
        Assert.Equal(0.9f, scene.clicktext.clicktext1.color.a, 5);

        scene.Press("clicktext", "ResetColor");
        Assert.Equal(1f, scene.clicktext.clicktext1.color.a);
    }

    [Fact]
    public void The_cosmetic_takes_the_shibe_rotation()
    {
        // 0.6² + 0.8² = 1, so this is a valid unit rotation that the cosmetic can copy exactly.
        scene.shibe.transform.rotation = new Quaternion(0, 0, 0.6f, 0.8f);
        scene.Frame();
        Assert.Equal(scene.shibe.transform.rotation, scene.cosmetic.transform.rotation);
    }
}
