/*
 * Tests for the select-rune tutorial, the menu tutorial and the intro. While a tutorial waits on a
 * target, it turns off the colliders of the other listed objects and places the hand over the
 * target at z = -10. A later step turns them back on. Fields are set by name on inactive objects
 * before activation.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests.Boot
{
    public class TutorialTests : SceneTest
    {
        /// <summary>
        /// The BoxCollider2D makes the object clickable, and its enabled flag shows whether the
        /// tutorial allows clicking it.
        /// </summary>
        static GameObject Clickable(string name, Vector3 position)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<BoxCollider2D>();
            go.transform.position = position;
            return go;
        }

        [Fact]
        public void SelectRuneTutorialGuidesToTheRuneBoxOnce()
        {
            PlayerPrefs.SetInt("MapCurrent", 6);
            Hand hand = MakeHand();
            GameObject button = Clickable("buttonOpenBoardRune", new Vector3(2, 3, 0));
            GameObject runeBox = Clickable("runeBox", new Vector3(-1, 1, 0));
            GameObject other = Clickable("buttonShop", Vector3.zero);
            GameObject boardRune = new GameObject("boardRune");
            boardRune.SetActive(false);
            Tutorial_SelectRune tutorial = MakeInactive<Tutorial_SelectRune>();
            Set(tutorial, "hand", hand);
            Set(tutorial, "allObjects", new List<GameObject> { button, runeBox, other });
            Set(tutorial, "buttonOpenBoardRune", button);
            Set(tutorial, "boardRune", boardRune);
            Set(tutorial, "runeBox", runeBox);
            tutorial.gameObject.SetActive(true);

            // After 1.2 s the tutorial is marked as seen, only the rune button stays clickable,
            // and the hand sits over it.
            Engine.Run(1.2f, 0.05f);
            Assert.Equal(1, PlayerPrefs.GetInt("TutorialSelectRune"));
            Assert.True(button.GetComponent<Collider2D>().enabled);
            Assert.False(other.GetComponent<Collider2D>().enabled);
            Assert.True(hand.gameObject.activeSelf);
            Assert.Equal(new Vector3(2, 3, -10), hand.transform.position);

            // Opening the rune board moves the hand to the rune box and turns the other colliders
            // back on. A click then hides the hand and ends the tutorial.
            boardRune.SetActive(true);
            Engine.Run(0.6f, 0.05f);
            Assert.True(other.GetComponent<Collider2D>().enabled);
            Assert.Equal(new Vector3(-1, 1, -10), hand.transform.position);
            Input.PressMouse(0);
            Engine.Tick();
            Input.ReleaseMouse(0);
            Engine.Tick();
            Assert.False(hand.gameObject.activeSelf);
            Assert.False(tutorial.IsTutorial());
        }

        [Fact]
        public void MenuTutorialPointsAtMapTwoWhenItOpens()
        {
            PlayerPrefs.SetInt("MapCurrent", 2);
            foreach (string name in new[] { "main", "board" })
            {
                // Two cameras at z = -10, named "main" and "board" through CameraManager.
                Camera camera = Make<Camera>(name);
                camera.transform.position = new Vector3(0, 0, -10);
                camera.gameObject.AddComponent<CameraManager>().nameCamera = name;
            }
            CharacterTalk girl = Talker();
            UIMenu uiMenu = MakeInactive<UIMenu>();
            Animator menuAnim = uiMenu.gameObject.AddComponent<Animator>();
            uiMenu.gameObject.SetActive(true);
            Hand hand = MakeHand();
            GameObject map2 = Clickable("targetMap2", new Vector3(3, 1, 0)), shop = Clickable("buttonShop", Vector3.zero);
            GameObject boardSelectMap = new GameObject("boardSelectMap");
            boardSelectMap.SetActive(false);
            Tutorial_Menu tutorial = MakeInactive<Tutorial_Menu>();
            Set(tutorial, "girlTalk", girl);
            Set(tutorial, "hand", hand);
            Set(tutorial, "uIMenu", uiMenu);
            Set(tutorial, "targetMap2", map2);
            Set(tutorial, "boardSelectMap", boardSelectMap);
            Set(tutorial, "listObjectActive", new List<GameObject> { map2, shop });
            tutorial.gameObject.SetActive(true);

            // After 8.2 s the girl is talking. The menu's Show flag is off and map 2 can't be
            // clicked until she is dismissed.
            Engine.Run(8.2f, 0.1f);
            Assert.True(girl.gameObject.activeSelf);
            Assert.False(menuAnim.GetBool("Show") || map2.GetComponent<Collider2D>().enabled);
            girl.OnContinue();
            Engine.Tick();
            // After she is dismissed, only map 2 is clickable and the hand sits over it.
            Assert.True(map2.GetComponent<Collider2D>().enabled);
            Assert.False(shop.GetComponent<Collider2D>().enabled);
            // Through the screen and back to the board camera: equal as Unity's == counts it.
            Assert.True(hand.transform.position == new Vector3(3, 1, -10));

            // Opening the select-map board hides the hand, shows the menu and lets the shop be
            // clicked again.
            boardSelectMap.SetActive(true);
            Engine.Tick();
            Assert.False(hand.gameObject.activeSelf);
            Assert.True(menuAnim.GetBool("Show") && shop.GetComponent<Collider2D>().enabled);
        }

        [Fact]
        public void IntroStepsOneAnimationPerClick()
        {
            Intro intro = MakeInactive<Intro>();
            Animator anim = intro.gameObject.AddComponent<Animator>();
            Set(intro, "anim", anim);
            TMPro.TextMeshPro caption = Text(intro);
            Set(intro, "text", caption);
            intro.gameObject.SetActive(true);
            Engine.Tick();
            // The first tick starts IntroMusic1.
            Assert.Equal("IntroMusic1", AudioManager.musicName);

            // Each click is a press, a tick, a release and a tick. The music is still IntroMusic1
            // at click 4; click 5 reaches step6 and switches to IntroMusic2.
            for (int click = 1; click <= 10; click++)
            {
                Input.PressMouse(0);
                Engine.Tick();
                Input.ReleaseMouse(0);
                Engine.Tick();
                if (click == 4) Assert.Equal("IntroMusic1", AudioManager.musicName);
                if (click == 5) Assert.Equal(("step6", "IntroMusic2"), (anim.state, AudioManager.musicName));
            }
            // Eight clicks play step2..step9; later clicks change nothing.
            Assert.Equal("step9", anim.state);
            // Each step's animation event shows that step's caption.
            Call(intro, "OnStep", 3);
            // OnStep 3 fills the caption from the key textIntro3, and the expected string is the
            // text returned for that key here.
            Assert.Equal("Have no key textIntro3", caption.text);
        }
    }
}
