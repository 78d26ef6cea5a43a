/*
 * Static helpers for tearing down GameObject trees, debug logging, spawning one-shot particle
 * effects, and mirroring meshes and positions along X.
 */
using System;
using UnityEngine;

public class ExUtils{
	public static void KillGo(GameObject go)
    {
		if (go == null)
		{
			return;
		}
		// An object already inactive is returned early and left undestroyed.
		if (!go.active)
		{
			return;
		}
		go.SetActive(false);

		// The list includes go itself, which is now inactive, so its own recursive call stops at
		// the active check while each child is deactivated and destroyed.
		Transform[] children = go.GetComponentsInChildren<Transform>(true);
		if (children != null)
		{
			foreach (var item in children)
			{
				KillGo(item.gameObject);
			}
		}
		UnityEngine.Object.Destroy(go);
		go = null;
	}

	public static void DebugLog(string msg)
	{
		Debug.Log(msg);
	}

	public static void DebugRed(string msg)
    {
	}

	public static void DebugCyan(string msg)
	{
	}

	public static void DebugYellow(string msg)
	{
	}

	public static void DebugBlue(string msg)
	{
	}

	public static void ShowPs(string path, Vector3 pos, Vector3 scale){
		var go = GameObject.Instantiate(Resources.Load<GameObject>(path));
		go.transform.position = pos;
		go.transform.localScale = scale;

		go.GetComponent<ParticleSystem>().Play();
		// The spawned copy is destroyed after the system's main duration; the loaded prefab must
		// have a ParticleSystem on its root.
		GameObject.Destroy(go, go.GetComponent<ParticleSystem>().main.duration);
	}

	public static Mesh Flip(Mesh mesh)
    {
	    ExUtils.DebugCyan("Flip mesh");
        if (mesh == null)
        {
            ExUtils.DebugYellow("mesh is null");
			return null;
        }
		// Only X is negated. Mirroring an odd number of axes reverses triangle winding, so the
		// triangles are then re-wound to keep faces pointing outward.
		bool flip_x = true, flip_y = false, flip_z = false;
		Vector3[] vertices = mesh.vertices;
		for (int i = 0; i < vertices.Length; i++)
		{
			Vector3 vertex = vertices[i];
			if (flip_x)
			{
				vertex.x *= -1f;
			}

			if (flip_y)
			{
				vertex.y *= -1f;
			}

			if (flip_z)
			{
				vertex.z *= -1f;
			}

			vertices[i] = vertex;
		}
		// The mesh passed in is changed in place and also returned.
		mesh.vertices = vertices;

		if (flip_x ^ flip_y ^ flip_z)
		{
			FlipNormals(mesh);
		}
		return mesh;
	}

	public static void FlipNormals(Mesh mesh)
	{
		int[] triangles = mesh.triangles;
		// Swaps the first and third index of each triangle, e.g. (0,1,2) becomes (2,1,0), with the
		// middle index unchanged.
		for (int i = 0; i < triangles.Length / 3; i++)
		{
			int t = triangles[i * 3];
			int t1 = triangles[i * 3 + 1];
			int t2 = triangles[i * 3 + 2];
			triangles[i * 3] = t2;
			triangles[i * 3 + 1] = t1;
			triangles[i * 3 + 2] = t;
		}
		mesh.triangles = triangles;
	}

	public static void FlipPosition(GameObject go, bool withRotation = true)
    {
		Vector3 pos = go.transform.position;
        pos.x = -pos.x;
		go.transform.position = pos;    // 位置反転
		if (!withRotation)
		{
			return;
		}
		Vector3 rot = go.transform.rotation.eulerAngles;
        // A yaw that is a multiple of 90 is left as is; otherwise it is negated, so 30 becomes
        // -30.
        if (rot.y % 90 == 0)
        {
            return;
        }
		rot = new Vector3(rot.x, -rot.y, rot.z);
		go.transform.rotation = Quaternion.Euler(rot);  // 回転反転
    }

	// 使わない
	public static void EditPause()
    {
    }
}
