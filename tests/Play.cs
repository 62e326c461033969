using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine's scene and frames are static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the start's scene and plays it as the start does
static class Play {
	public static void Menu() {
		Program.Build();
		Frame.Run(0);
	}

	// A round without the spawner, so only what a test puts in walks about
	public static void Round() {
		Menu();
		Program.spawner.gameObject.SetActive(false);
		Frame.Click(400, 360);
		Frame.Wait(2);
	}

	public static List<GameObject> Named(string name) {
		return Frame.objects.FindAll(o => o.name == name && o.activeInHierarchy);
	}

	public static Transform Put(Transform prefab, float x, float y) {
		return (Transform)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	public static void At(float x, float y, GameObject o) {
		Assert.Equal(x, o.transform.position.x, 3);
		Assert.Equal(y, o.transform.position.y, 3);
	}

	public static string Text(GameObject o) {
		return o.GetComponent<GUIText>().text;
	}
}
