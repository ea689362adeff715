/*
 * Holds a console-style Main that sorts a fixed integer array in ascending order and prints it, 3
 * first and 987 last.
 */
using System;
using UnityEngine;

class TestProject:MonoBehaviour
{
	class Program
	{
		static void Main(string[] args)
		{
			int[] pt = {5, 78, 68, 987, 5, 3, 6, 4};
			Array.Sort(pt);
			for(int i1 = 0; i1 < pt.Length; i1++)
			{
				Console.WriteLine(pt[i1]);
			}
			Console.ReadLine();
		}
	}

}
