/*
 * Hero database that is open only when the base says so and the saved "Open" + hero-type flag
 * equals 1.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Hero/Hero Hide Database")]
public class HeroHideDatabase : HeroDatabase
{
    public override bool open => base.open && SavePrefs.GetInt("Open" + typeHero.ToString(), 0) == 1;
}
