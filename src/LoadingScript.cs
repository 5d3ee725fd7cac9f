/*
 * Fills a row of UI toggles one by one as a timed loading bar, then changes scene. Start turns on
 * the first toggle. From then on, each frame starts another run of the loading coroutine, and each
 * run walks the forty toggles in order, waiting half a second before turning on the next. The
 * first run reaches the end after forty waits, about twenty seconds, and loads build index 2. The
 * toggles' on states are the only thing the runs share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {

	/// <summary>
	/// Must hold at least forty toggles, indices 0 to 39, since loading reads each of them by fixed
	/// index.
	/// </summary>
	public Toggle[] loadingToggle;
	public bool[] loadingBools;

	// Use this for initialization
	void Start () {

		// Seeds the chain: every block in loading acts only once the toggle before it is on, so
		// without this no run would ever wait or advance.
		loadingToggle[0].isOn = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame starts a new coroutine rather than resuming one; each run reads the shared
		// toggles as it goes, so the first-started run sets the pace.
		StartCoroutine(loading());
	}

	IEnumerator loading()
	{
		// Each block waits 0.5 s and then turns on the next toggle, so toggle k comes on about 0.5
		// × k seconds after the first run starts; for example, toggle 10 comes on at 5 s. If a
		// toggle is found off, its block is skipped and, unless another run has set it, the
		// following toggles are skipped too.
		if(loadingToggle[0].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[1].isOn = true;
		}
		if (loadingToggle[1].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[2].isOn = true;
		}
		if (loadingToggle[2].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[3].isOn = true;
		}
		if (loadingToggle[3].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[4].isOn = true;
		}
		if (loadingToggle[4].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[5].isOn = true;
		}
		if (loadingToggle[5].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[6].isOn = true;
		}
		if (loadingToggle[6].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[7].isOn = true;
		}
		if (loadingToggle[7].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[8].isOn = true;
		}
		if (loadingToggle[8].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[9].isOn = true;
		}
		if (loadingToggle[9].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[10].isOn = true;
		}
		if (loadingToggle[10].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[11].isOn = true;
		}
		if (loadingToggle[11].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[12].isOn = true;
		}
		if (loadingToggle[12].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[13].isOn = true;
		}
		if (loadingToggle[13].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[14].isOn = true;
		}
		if (loadingToggle[14].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[15].isOn = true;
		}
		if (loadingToggle[15].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[16].isOn = true;
		}
		if (loadingToggle[16].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[17].isOn = true;
		}
		if (loadingToggle[17].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[18].isOn = true;
		}
		if (loadingToggle[18].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[19].isOn = true;
		}
		if (loadingToggle[19].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[20].isOn = true;
		}
		if (loadingToggle[20].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[21].isOn = true;
		}
		if (loadingToggle[21].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[22].isOn = true;
		}
		if (loadingToggle[22].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[23].isOn = true;
		}
		if (loadingToggle[23].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[24].isOn = true;
		}
		if (loadingToggle[24].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[25].isOn = true;
		}
		if (loadingToggle[25].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[26].isOn = true;
		}
		if (loadingToggle[26].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[27].isOn = true;
		}
		if (loadingToggle[27].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[28].isOn = true;
		}
		if (loadingToggle[28].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[29].isOn = true;
		}
		if (loadingToggle[29].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[30].isOn = true;
		}
		if (loadingToggle[30].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[31].isOn = true;
		}
		if (loadingToggle[31].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[32].isOn = true;
		}
		if (loadingToggle[32].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[33].isOn = true;
		}
		if (loadingToggle[33].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[34].isOn = true;
		}
		if (loadingToggle[34].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[35].isOn = true;
		}
		if (loadingToggle[35].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[36].isOn = true;
		}
		if (loadingToggle[36].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[37].isOn = true;
		}
		if (loadingToggle[37].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[38].isOn = true;
		}
		if (loadingToggle[38].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			loadingToggle[39].isOn = true;
		}
		// The last toggle gates the scene change: after a final 0.5 s wait, the fortieth in all,
		// the scene at build index 2 loads, about 20 s after the first frame.
		if (loadingToggle[39].isOn)
		{
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel(2);
		}

	}
}
