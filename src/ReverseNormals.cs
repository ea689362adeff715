/*
 * Turns a mesh inside out at start so its faces render from the other side.
 */
using UnityEngine;
[RequireComponent(typeof(MeshFilter))]
public class ReverseNormals : MonoBehaviour {

void Start () {	
   // Get the current mesh
	MeshFilter filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
	if (filter != null) {
		Mesh mesh = filter.mesh;

		// Reverse the normals
		Vector3[] normals = mesh.normals;
		for (var i=0;i<normals.Length;i++)
			normals[i] = -normals[i];
		mesh.normals = normals;

		// Reverse the triangles
		for (var m=0;m<mesh.subMeshCount;m++) {
			int[] triangles = mesh.GetTriangles(m);
			// Swapping two indices per triangle reverses its winding, flipping which side faces
			// front; the negated normals match.
			for (var i=0;i<triangles.Length;i+=3) {
				int temp = triangles[i + 0];
				triangles[i + 0] = triangles[i + 1];
				triangles[i + 1] = temp;
			}
			mesh.SetTriangles(triangles, m);
		}
	}
}

}
