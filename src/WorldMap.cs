/*
 * Drives a sideways-scrolling world-select map. Each time a world is centred, its title and a
 * highlight are shown and selection mode is entered. Selection mode hides the menu, closes the
 * world's mask, grows the camera's orthographic size 1.5 times and shows a node. Start hooks the
 * scroll view's centre callback and a condition that blocks scrolling while a zoom runs, then
 * places the viewport on the world saved in StaticData.worldIndex. Tapping the centred world
 * commits it if it is open; tapping any other world scrolls to it instead.
 */
using ValnoTec;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class WorldMap : MonoBehaviour
{
    [SerializeField] ScrollView scrollViewMap;
    [SerializeField] Camera cameraMap;
    [SerializeField] UIMenu uiMenu;
    [SerializeField] GameObject viewPort;
    float size;

    World world;
    [SerializeField] World[] allWorlds;

    bool isSelect, isAction;
    Coroutine changeSizeCamera;
    [SerializeField] BoardNotice notice;
    [SerializeField] TextMeshPro titleWorldText;
    [SerializeField] GameObject node;

    [SerializeField] GameObject selectedWorld;
    [SerializeField] Transform[] posSelectedWorld;

    private void Start()
    {
        // The condition returns false while isAction is set, which is for as long as
        // ChangeSizeCamera runs.
        scrollViewMap.condition += () => { return !isAction; };
        // The starting orthographic size is the base that selection mode multiplies by 1.5 and
        // that leaving it returns to.
        size = cameraMap.orthographicSize;
        world = allWorlds[StaticData.worldIndex];
        isSelectWorld = false;
        scrollViewMap.onLookCenter += OnCenter;

        Vector3 temp = viewPort.transform.localPosition;
        // The viewport is offset by the world's negated local x, the same value SelectWorld
        // compares with posCenter to tell whether a world is centred.
        temp.x = -world.transform.localPosition.x;
        viewPort.transform.localPosition = temp;
    }

    public bool isSelectWorld
    {
        get { return isSelect; }
        set
        {
            isSelect = value;
            uiMenu.ShowUI(!value);
            world.OpenWorld(!value);
            // The running zoom is stopped first so that two coroutines don't drive the camera size
            // at once.
            if (changeSizeCamera != null) StopCoroutine(changeSizeCamera);
            changeSizeCamera = StartCoroutine(ChangeSizeCamera(value ? size * 1.5f : size));

            node.SetActive(value);
            AudioManager.PlaySoundStatic(value ? "OpenWorldMap" : "CloseWorldMap");
        }
    }

    IEnumerator ChangeSizeCamera(float size)
    {
        isAction = true;
        float speed = 10.0f;
        // Speed starts at 10 units per second and drops by 0.1 each frame to a floor of 1, so the
        // zoom slows as it goes; the loop ends once MoveTowards lands exactly on the target.
        while (cameraMap.orthographicSize != size)
        {
            cameraMap.orthographicSize = Mathf.MoveTowards(cameraMap.orthographicSize, size, speed * Time.deltaTime);
            speed -= 0.1f;

            speed = Mathf.Max(speed, 1.0f);
            yield return null;
        }
        cameraMap.orthographicSize = size;
        isAction = false;
    }

    public void SelectWorld(World world)
    {
        // Taps are ignored while the camera is zooming.
        if (!isAction)
        {
            isSelectWorld = true;
            // The tapped world counts as centred when the last centred x equals its negated local
            // x.
            if (posCenter.x == -world.transform.localPosition.x)
            {
                if (world.Open)
                {
                    this.world = world;
                    StaticData.worldIndex = world.WorldIndex;

                    isSelectWorld = false;
                }
                else
                {
                    notice.ShowInfo("COMING SOON", 1);
                }
            }
            else
            {
                Vector3 temp = viewPort.transform.localPosition;
                temp.x = -world.transform.localPosition.x;
                // Any world that isn't centred is scrolled to first and has to be tapped again to
                // be committed.
                scrollViewMap.MoveToPosition(temp, 5, 0.0f);
            }
        }
    }

    Vector3 posCenter;
    void OnCenter(Vector3 pos)
    {
        posCenter = pos;
        // The world index comes from the centred x divided by 25.52, rounded and made positive;
        // e.g. x = -51.04 gives -2, so index 2.
        int index = Mathf.Abs(Mathf.RoundToInt(pos.x / 25.52f));
        titleWorldText.text = allWorlds[index].TitleMap;
        titleWorldText.GetComponent<Animator>().Play("LiftOut");
        // The highlight is nudged slightly towards the camera on z so that it draws in front of
        // its marker.
        selectedWorld.transform.position = posSelectedWorld[index].position + new Vector3(0, 0, -0.001f);
        if (selectedWorld.activeInHierarchy)
        {
            selectedWorld.GetComponent<Animator>().Play("LiftOut");
        }
        // Centring a world enters selection mode unless it is already active, so the zoom isn't
        // restarted.
        if (!isSelectWorld)
        {
            isSelectWorld = true;
        }
    }
}
