/*
 * Runs the hell-fire ability: a locked or unlocked button holds one charge, hands out a draggable
 * HellFireObj, and after a successful drop runs a burn countdown and then a reload countdown
 * before the charge returns. The Open setter and the isHasHellFire setter drive the lock object
 * and three shader values. CreateItem wires the dropped object's onAction back to ReloadHellFire.
 * CanGet reads both flags, so GetObject can only select the button while it is unlocked and
 * charged.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AdditionHellFireManager : MonoBehaviour, IAdditionManager {

    [SerializeField]
    private GameObject hellFireObj;

    [SerializeField]
    private GameObject selectedObj;

    [SerializeField]
    private GameObject lockObj;

    bool open;

    [SerializeField]
    private Renderer iconRenderer;

    [SerializeField]
    private Renderer renderCountTimeHellFire;

    [SerializeField]
	private Renderer renderCountTimeReload;

	/// <summary>
	/// Backing value for isHasHellFire; true means a charge is ready to be dragged out.
	/// </summary>
	bool hasHellFire;

    Coroutine reloadHellFireControl;

	void Start () 
	{
        ResetParam();

        // Runs after ResetParam, so the selection highlight and map hint start off before the lock
        // state is applied.
        Open = GameSetup.openHellFire;
    }

    public bool Open
    {
        get => open;

        set
        {
            open = value;

            lockObj.SetActive(!value);

            // Unlocking grants a ready charge and locking clears it, so CanGet stays false while
            // locked.
            isHasHellFire = value;
        }
    }

    public GameObject CreateItem()
    {
        hellFireObj.SetActive(true);

        // The dragged object passes this duration to the tower land when the drop succeeds.
        hellFireObj.GetComponent<HellFireObj>().timeHellFire = timeHellFire;

        // HellFireObj invokes this only when the drop hits a land that accepts hell fire; a failed
        // or cancelled drop keeps the charge.
        hellFireObj.GetComponent<HellFireObj>().onAction = () =>
        {
            ReloadHellFire( timeHellFire, timeReload);
        };

        return hellFireObj;
    }

    public void Select()
    {
        selectedObj.SetActive(true);

        this.map_Sub().HintHellFire(true);
	}

    public void ResetParam()
    {
        selectedObj.SetActive(false);

        this.map_Sub().HintHellFire(false);
    }

    public bool CanGet()
    {
        return Open && isHasHellFire;
    }

    public float zItemMove
    {
        get => -2;
    }

    public Camera cameraMoveObj
    {
        get => CameraManager.GetCamera("ui");
    }

    public int countTimes
    {
        get => 1;
    }

	float timeHellFire
	{
		get => 8;
	}

	float timeReload 
	{
		// A VIP reduction of 20 gives a 60 second reload.
		get => 80 - Vip.vipCurrent.reduceTimeLoadHellFire;
	}
	

	/// <summary>
	/// Stops any running countdown and leaves the charge empty; CanGet stays false until Open is
	/// set again or a new countdown completes.
	/// </summary>
	public void ResetHellFire()
	{
		if (reloadHellFireControl != null)
		StopCoroutine(reloadHellFireControl);

		isHasHellFire = false;
	}

	public void ReloadHellFire(float timeHellFire, float timeReload)
	{
		reloadHellFireControl = StartCoroutine(ReloadHellFireControl(timeHellFire, timeReload));
	}

	bool isHasHellFire
	{
		get => hasHellFire;
		set
		{
			// The icon value is 0 while charged and 1 otherwise, the reload bar is always cleared,
			// and the burn bar is full only while charged.
			iconRenderer.material.SetFloat("_EffectAmount", value ? 0 : 1);

			renderCountTimeReload.material.SetFloat("_Fillpercentage", 0);

			renderCountTimeHellFire.material.SetFloat("_Fillpercentage", value ? 1 : 0);

			hasHellFire = value;
		}
	}

	IEnumerator ReloadHellFireControl(float timeHellFire, float timeReload)
	{
		// Clearing the charge first keeps CanGet false through burn and reload; the three writes
		// after it then override the setter's empty-state values so the icon stays at 0 and the
		// burn bar starts full.
		isHasHellFire = false;

		iconRenderer.material.SetFloat("_EffectAmount", 0);
			renderCountTimeReload.material.SetFloat("_Fillpercentage", 0);
		renderCountTimeHellFire.material.SetFloat("_Fillpercentage", 1);

		float t = timeHellFire;

		// The burn bar drains from 1 toward 0: with timeHellFire 8, after 2 seconds the fill is 6
		// / 8 = 0.75.
		while(t > 0)
		{
            renderCountTimeHellFire.material.SetFloat("_Fillpercentage", t / timeHellFire);

            t -= Time.deltaTime;

            yield return null;
		}

        renderCountTimeHellFire.material.SetFloat("_Fillpercentage", 0);

        iconRenderer.material.SetFloat("_EffectAmount", 1);

        // The reload bar then fills from 0 toward 1 over timeReload.
        t = 0;

        while (t < timeReload)
        {
            renderCountTimeReload.material.SetFloat("_Fillpercentage", t / timeReload);

            t += Time.deltaTime;

            yield return null;
        }

        // Restoring the charge also resets the reload bar to 0 and the burn bar to full.
        isHasHellFire = true;
    }

    
}
