/*
 * Gives the main tower one entry point over its data, display, init, animation and action
 * components, all gathered in Awake. Start calls Init, which sets the level to 1 through the Level
 * setter and then starts the action component. Writing Level drives the display from the data's
 * range table before the new value is stored. The other members pass straight through.
 */
using System;
using soldier;
using towerLand;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerMain
{
    public class TowerMain : MonoBehaviour
    {
        private TowerMain_Data towerMain_Data;

        private TowerMain_Display towerMain_Display;

        private TowerMain_Init towerMain_Init;

        private TowerMain_Animation towerMain_Animation;

        private TowerMain_Action towerMain_Action;

        private void Awake()
        {
            towerMain_Data = GetComponent<TowerMain_Data>();
            towerMain_Display = GetComponent<TowerMain_Display>();
            towerMain_Init = GetComponent<TowerMain_Init>();
            towerMain_Animation = GetComponent<TowerMain_Animation>();
            towerMain_Action = GetComponent<TowerMain_Action>();
        }

        private void Start()
        {
            Init();
        }

        public void Init()
        {
            towerMain_Init.Init();
            towerMain_Action.Init();
        }

        public int Level
        {
            get { return towerMain_Data.Level; }
            set
            {
                // The display updates run before the data changes, so Level here is still the old
                // value. Going from 1 to 2 animates the range from 3 to 4 and draws the next-range
                // ring at 5. At level 3 the next range clamps to 5. On the first set Level is 0,
                // which GetRanger(int) clamps to 1.
                towerMain_Display.SetupSkinWithLevel(value);
                towerMain_Display.SetRanger(towerMain_Data.GetRanger(value));
                towerMain_Display.SetRangerNext(towerMain_Data.GetRanger(value+1));
                towerMain_Display.SetChangeRanger(towerMain_Data.GetRanger(Level),towerMain_Data.GetRanger(value));
                
                towerMain_Data.Level = value;
            }
        }

        public int GetPrice(int Level)
        {
            return towerMain_Data.GetPrice(Level);
        }

        #region ranger

        public float ranger => towerMain_Data.GetRanger();

        public void ShowRanger(bool show)
        {
            towerMain_Display.ShowRanger(show);
        }
        public void ShowRangerNext(bool show)
        {
            towerMain_Display.ShowRangerNext(show);
        }

        #endregion

        #region display tower

        public void SetLoadPercent(float percent)
        {
            towerMain_Display.SetLoadPercent(percent);
        }

        public void SetSkin(string skinName)
        {
            towerMain_Animation.SetSkin(skinName);
        }

        #endregion

        #region animation

        public void CallAnimation(string animationName, bool loop)
        {
            towerMain_Animation.CallAnimation(animationName, loop);
        }

        public void AddAnimation(string animationName, bool loop,bool mix = true)
        {
            towerMain_Animation.AddAnimation(animationName, loop,1f,mix);
        }

        public void OnEvent(Spine.AnimationState.TrackEntryEventDelegate onEvent)
        {
            towerMain_Animation.AddEvent(onEvent);
        }
        public void AddEventComplete(Spine.AnimationState.TrackEntryDelegate onEvent)
        {
            towerMain_Animation.AddEventComplete(onEvent);
        }

        #endregion
    }
}
