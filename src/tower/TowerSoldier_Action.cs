/*
 * Spawns and keeps up a soldier tower's squad. On Action it creates up to two soldiers, or three
 * when the initial level is above 2. Soldiers come from a pool and are parented to the tower. Each
 * one is registered with the tower land and the local list, and is set to the current soldier
 * level. When a soldier dies it is removed from both places and a respawn is scheduled after the
 * tower's timeAttack. CreateFullSoldier cancels pending respawns and refills the squad at once.
 */
using System.Collections.Generic;
using UnityEngine;
namespace tower
{
    public class TowerSoldier_Action : Tower_Action
    {
        [SerializeField]
        private GameObject soldierSource;
        private int levelSoldier;
        private int maxCountSoldier => (towerSoldier_Control.LevelInit <= 2) ? 2 : 3;
        /// <summary>
        /// The respawn delay reuses the tower data's timeAttack.
        /// </summary>
        private float timeReborn => towerSoldier_Control.towerData.timeAttack;
        public int LevelSoldier
        {
            get => levelSoldier;
            // Pushes the new level to every living soldier. The field is also stored so that
            // soldiers created later get it in CreateSoldier.
            set
            {
                for (int i = 0; i < listISoldier.Count; i++)
                {
                    listISoldier[i].Level = value;
                }
                levelSoldier = value;
            }
        }
        private List<GameObject> listSoldier = new List<GameObject>();
        private List<ISoldier> listISoldier = new List<ISoldier>();
        public List<ISoldier> ListISoldier { get => listISoldier; }
        TowerSoldier_Control towerSoldier_Control;

        public override bool IsAttacking()
        {
            // True when at least one soldier reports that it is attacking.
            return listISoldier.FindIndex((ISoldier x) => x.isAttacking)!=-1;
        }
        protected override void Awake()
        {
            base.Awake();
            towerSoldier_Control = GetComponent<TowerSoldier_Control>();
        }
        private void OnDisable()
        {
            // Drops respawns scheduled with Invoke, so a disabled tower does not create soldiers
            // later.
            CancelInvoke();
        }
        public override void Action()
        {
            base.Action();
            for (int i = 0; i < maxCountSoldier; i++)
            {
                CreateSoldier();
            }
        }
        void CreateSoldier()
        {
            // Re-uses an inactive pooled instance from listSoldier or creates one from
            // soldierSource.
            GameObject soldier = StaticFunc.PoolingObj(listSoldier, soldierSource);
            soldier.SetActive(true);
            soldier.transform.position = transform.position;
            soldier.transform.SetParent(transform);
            ISoldier iSoldier = soldier.GetComponent<ISoldier>();
            iSoldier.iTowerLand = towerSoldier_Control.iTowerLand;
            iSoldier.iTowerSoldier = GetComponent<ITowerSoldier>();
            // Init runs before Level is set, and the land and tower references are assigned before
            // Init.
            iSoldier.Init();
            iSoldier.Level = LevelSoldier;
            iSoldier.AddEventOnDie(() =>
            {
                RemoveSoldier(iSoldier);
                // The respawn is scheduled by method name, so renaming CreateSoldier silently
                // stops respawning.
                Invoke("CreateSoldier", timeReborn);
            });

            // Overwritten for every soldier created, so it holds the most recently spawned
            // soldier's component.
            towerSoldier_Control.iAdditionMoveSoldierManager = soldier.GetComponent<AdditionMoveSoldier>();
            AddSoldier(iSoldier);
        }
        void AddSoldier(ISoldier iSoldier)
        {
            towerSoldier_Control.iTowerLand.AddSoldier(iSoldier);
            listISoldier.Add(iSoldier);
        }
        void RemoveSoldier(ISoldier iSoldier)
        {
            towerSoldier_Control.iTowerLand.RemoveSoldier(iSoldier);
            listISoldier.Remove(iSoldier);
        }
        public void DestroyAllSoldier()
        {
            // Only the local list is cleared here. The land's own soldier list is not touched by
            // this method.
            for (int i = 0; i < listISoldier.Count; i++)
            {
                listISoldier[i].DestroyCharacter();
            }
            listISoldier.Clear();
        }
        public void CreateFullSoldier()
        {
            CancelInvoke();
            // Starts from the current count. Example: 1 alive with a cap of 3 creates 2.
            for (int i = listISoldier.Count; i < maxCountSoldier; i++)
            {
                CreateSoldier();
            }
        }
    }
}
