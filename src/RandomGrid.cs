/*
 * Places sixteen car transforms onto sixteen numbered grid points during the opening frames of a
 * scene. Start picks an offset of 0, 5 or 10 for each of three car groups from the race number and
 * draws keys with values from 1 to 5. Update then re-draws any key that clashes with an earlier
 * one. While the frame counter is below 50, Update also moves each car to the grid point whose
 * number equals its key plus its group offset. The three groups share the keys random1..random6,
 * so they have the same internal order, shifted by their offsets, and each frame's placement
 * overwrites the previous one until the counter stops it.
 */
using UnityEngine;

/// <summary>
/// All placement state lives in individual fields set in the Inspector or written by Start and
/// Update. No arrays are used, so each car and grid point is a separate reference that must be
/// assigned, or the branch that touches it throws when it runs.
/// </summary>
public class RandomGrid : MonoBehaviour {

	/// <summary>
	/// random1..random6 are the within-group order keys: the car with key k in a group goes to slot
	/// k plus that group's offset. random1 is drawn once in Start and never re-drawn, so every
	/// uniqueness check below is measured against it. random6 is used only by car16.
	/// </summary>
	public int random1;
	public int random2;
	public int random3;
	public int random4;
	public int random5;
	public int random6;

	/// <summary>
	/// Cars 1-5 form group a, cars 6-10 group b and cars 11-16 group c. The nth car of each group
	/// uses the key of the same rank, so car1, car6 and car11 all read random1.
	/// </summary>
	public Transform car1;
	public Transform car2;
	public Transform car3;
	public Transform car4;
	public Transform car5;
	public Transform car6;
	public Transform car7;
	public Transform car8;
	public Transform car9;
	public Transform car10;
	public Transform car11;
	public Transform car12;
	public Transform car13;
	public Transform car14;
	public Transform car15;
	public Transform car16;

	/// <summary>
	/// Grid points numbered 1 to 16. The number in the name is the slot value that a car's key plus
	/// offset must equal for the car to be moved onto it.
	/// </summary>
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	public Transform pos6;
	public Transform pos7;
	public Transform pos8;
	public Transform pos9;
	public Transform pos10;
	public Transform pos11;
	public Transform pos12;
	public Transform pos13;
	public Transform pos14;
	public Transform pos15;
	public Transform pos16;

	public bool group1;
	public bool group2;
	public bool group3;
	/// <summary>
	/// Slot offsets of the three groups, set from racenumber in Start. With offset 0 a group's keys
	/// 1-5 land in slots 1-5, with offset 5 in slots 6-10, and with offset 10 in slots 11-15.
	/// </summary>
	public int groupa;
	public int groupb;
	public int groupc;

	/// <summary>
	/// Per-car slot numbers, test1 for car1 through test16 for car16, recomputed at the top of each
	/// Update and visible in the Inspector. They are computed before that frame's re-draws, so they
	/// can trail the actual placement by one frame.
	/// </summary>
	public int test1; 
	public int test2; 
	public int test3; 
	public int test4; 
	public int test5;
	public int test6; 
	public int test7; 
	public int test8; 
	public int test9; 
	public int test10;
	public int test11; 
	public int test12; 
	public int test13; 
	public int test14; 
	public int test15;
	public int test16;

	/// <summary>
	/// Selects the offset rotation that Start applies. Only 1, 2 and 3 are handled. Any other value
	/// leaves all three offsets at their default of 0, so every group targets slots 1 to 5 and cars
	/// from different groups land on the same points.
	/// </summary>
	public int racenumber = 1;
	/// <summary>
	/// Cleared on every frame after the fiftieth, once placement has stopped.
	/// </summary>
	public bool movecars;
	/// <summary>
	/// Set true by Start before any keys are drawn. The methods in this class do not change it
	/// afterwards.
	/// </summary>
	public bool finished;

	/// <summary>
	/// Frame counter incremented once per Update. It gates the placement block and is never reset,
	/// so placement happens only in the first frames of this component's life.
	/// </summary>
	public int counts;

	/// <summary>
	/// Unity calls Start once before the first Update, so the offsets and the initial keys exist
	/// before any car is moved.
	/// </summary>
	void Start () {
		finished = true;
		// Random.Range with int arguments excludes the upper bound, so each key starts in 1 to 5.
		// random1 is drawn before the offset branches, but the branches do not read it, so this
		// order has no effect on the result.
		random1 = Random.Range(1,6);
		// Race 1 gives group a slots 1-5, group b slots 6-10 and group c slots from 11 up. Races 2
		// and 3 rotate the offsets, so across the three races each group starts once at the front,
		// once in the middle and once at the back.
		if(racenumber == 1)
		{
			groupa = 0;
			groupb = 5;
			groupc = 10;
		}
		// Race 2 example: groupa is 10, so car3 with random3=4 goes to slot 14 (pos14). Car8 has
		// the same key, but groupb is 0, so it goes to slot 4 (pos4).
		if(racenumber == 2)
		{
			groupa = 10;
			groupb = 0;
			groupc = 5;
		}
		// Race 3 puts group c at the front with offset 0 and group b at the back with offset 10.
		if(racenumber == 3)
		{
			groupa = 5;
			groupb = 10;
			groupc = 0;
		}
			// These keys are drawn independently of each other and of random1, so duplicates are
			// likely at this point. Update resolves them over the following frames.
			random2 = Random.Range(1,6);
			random3 = Random.Range(1,6);
			random4 = Random.Range(1,6);
			random5 = Random.Range(1,6);
			random6 = Random.Range(1,6);
	}

	/// <summary>
	/// Each frame runs three steps in a fixed order: record the slot numbers, re-draw clashing
	/// keys, and then, during the first 49 frames, move the cars. Because the re-draws come before
	/// placement, a car moved in this frame already uses its newest key.
	/// </summary>
	void Update () {
		// The counter is incremented before the checks below, so frames 1 to 49 place cars. Frame
		// 50 matches neither check, and later frames only clear movecars.
		counts +=1;

		// Group a slot numbers are key plus groupa. For example, random1=2 with groupa=5 gives
		// test1=7.
		test1 = random1+groupa;
		test2 = random2+groupa;
		test3 = random3+groupa;
		test4 = random4+groupa;
		test5 = random5+groupa;
		// Group b reuses the same five keys with groupb, so test6 always differs from test1 by
		// groupb minus groupa. In race 1 that difference is 5.
		test6 = random1+groupb;
		test7 = random2+groupb;
		test8 = random3+groupb;
		test9 = random4+groupb;
		test10 = random5+groupb;		
		// Group c is the only group with six members, and its sixth slot number comes from
		// random6.
		test11 = random1+groupc;
		test12 = random2+groupc;
		test13 = random3+groupc;
		test14 = random4+groupc;
		test15 = random5+groupc;
		test16 = random6+groupc;

		// Each key is compared only with the keys before it and is re-drawn on a clash. The new
		// value is not checked again in this frame, so a re-draw that lands on another taken value
		// is caught on the next frame. Example: random1=3 and random2=3 causes random2 to be
		// re-drawn.
		if(random2 == random1)
		{
			random2 = Random.Range(1,6);
		}else{
			random2 = random2;
		}

		// random3 is checked against the current random1 and random2, including a random2 that was
		// re-drawn earlier in this same frame. Example: random1=3 and random3=3 causes random3 to
		// be re-drawn, whatever random2 holds.
		if(random3 == random1||random3 == random2)
		{
			random3 = Random.Range(1,6);
		}else{
			random3 = random3;
		}

		// Same pattern for random4 against the three keys before it. Clashes are settled by
		// repeated frames rather than by a retry loop, so one re-draw can lead to another re-draw
		// on the next frame.
		if(random4 == random1||random4 == random2 || random4 == random3)
		{
			random4 = Random.Range(1,6);
		}else{
			random4 = random4;
		}

		// random5 is checked against all four earlier keys. Five distinct keys in 1 to 5 form a
		// permutation, and that is what keeps the five cars of group a (and of group b) on five
		// different slots.
		if(random5 == random1||random5 == random2 || random5 == random3 || random5 == random4)
		{
			random5 = Random.Range(1,6);
		}else{
			random5 = random5;
		}

		// random6 feeds only car16, in group c. It is checked against all five other keys, so once
		// they settle it cannot share a slot with cars 11-15.
		if(random6 == random1||random6 == random2 || random6 == random3 || random6 == random4 || random6 == random5)
		{
			random6 = Random.Range(1,7);
		}else{
			random6 = random6;
		}

		// Placement repeats every frame while counts is below 50. A car first placed with a
		// clashing key is moved again once its key changes. After this window the cars stay where
		// the last placing frame put them.
		if (counts < 50) {
			// For each car, the sixteen tests compare key plus offset with every slot number. The
			// sum is fixed within the frame, so at most one test matches. A sum outside 1 to 16
			// moves nothing, and the car keeps its previous position. Only world position is
			// copied, so the car's rotation is left as it was. The same sixteen-test pattern
			// repeats for every car below.
			if (random1+groupa == 1) {
				car1.transform.position = pos1.transform.position;
			}
			if (random1+groupa == 2) {
				car1.transform.position = pos2.transform.position;
			}
			if (random1+groupa == 3) {
				car1.transform.position = pos3.transform.position;
			}
			if (random1+groupa == 4) {
				car1.transform.position = pos4.transform.position;
			}
			if (random1+groupa == 5) {
				car1.transform.position = pos5.transform.position;
			}

			if(random1+groupa == 6)
			{
				car1.transform.position = pos6.transform.position;
			}
			if(random1+groupa == 7)
			{
				car1.transform.position = pos7.transform.position;
			}
			if(random1+groupa == 8)
			{
				car1.transform.position = pos8.transform.position;
			}
			if(random1+groupa == 9)
			{
				car1.transform.position = pos9.transform.position;
			}
			if(random1+groupa == 10)
			{
				car1.transform.position = pos10.transform.position;
			}
			if(random1+groupa == 11)
			{
				car1.transform.position = pos11.transform.position;
			}
			if(random1+groupa == 12)
			{
				car1.transform.position = pos12.transform.position;
			}
			if(random1+groupa == 13)
			{
				car1.transform.position = pos13.transform.position;
			}
			if(random1+groupa == 14)
			{
				car1.transform.position = pos14.transform.position;
			}
			if(random1+groupa == 15)
			{
				car1.transform.position = pos15.transform.position;
			}
			if(random1+groupa == 16)
			{
				car1.transform.position = pos16.transform.position;
			}

			// car2 is placed by random2 plus groupa. Once the keys are distinct, it never shares a
			// slot with car1.
			if (random2+groupa == 1) {
				car2.transform.position = pos1.transform.position;
			}
			if (random2+groupa == 2) {
				car2.transform.position = pos2.transform.position;
			}
			if (random2+groupa == 3) {
				car2.transform.position = pos3.transform.position;
			}
			if (random2+groupa == 4) {
				car2.transform.position = pos4.transform.position;
			}
			if (random2+groupa == 5) {
				car2.transform.position = pos5.transform.position;
			}
			if(random2+groupa == 6)
			{
				car2.transform.position = pos6.transform.position;
			}
			if(random2+groupa == 7)
			{
				car2.transform.position = pos7.transform.position;
			}
			if(random2+groupa == 8)
			{
				car2.transform.position = pos8.transform.position;
			}
			if(random2+groupa == 9)
			{
				car2.transform.position = pos9.transform.position;
			}
			if(random2+groupa == 10)
			{
				car2.transform.position = pos10.transform.position;
			}
			if(random2+groupa == 11)
			{
				car2.transform.position = pos11.transform.position;
			}
			if(random2+groupa == 12)
			{
				car2.transform.position = pos12.transform.position;
			}
			if(random2+groupa == 13)
			{
				car2.transform.position = pos13.transform.position;
			}
			if(random2+groupa == 14)
			{
				car2.transform.position = pos14.transform.position;
			}
			if(random2+groupa == 15)
			{
				car2.transform.position = pos15.transform.position;
			}
			if(random2+groupa == 16)
			{
				car2.transform.position = pos16.transform.position;
			}

			// car3 is placed by random3 plus groupa.
			if (random3+groupa == 1) {
				car3.transform.position = pos1.transform.position;
			}
			if (random3+groupa == 2) {
				car3.transform.position = pos2.transform.position;
			}
			if (random3+groupa == 3) {
				car3.transform.position = pos3.transform.position;
			}
			if (random3+groupa == 4) {
				car3.transform.position = pos4.transform.position;
			}
			if (random3+groupa == 5) {
				car3.transform.position = pos5.transform.position;
			}
			if(random3+groupa == 6)
			{
				car3.transform.position = pos6.transform.position;
			}
			if(random3+groupa == 7)
			{
				car3.transform.position = pos7.transform.position;
			}
			if(random3+groupa == 8)
			{
				car3.transform.position = pos8.transform.position;
			}
			if(random3+groupa == 9)
			{
				car3.transform.position = pos9.transform.position;
			}
			if(random3+groupa == 10)
			{
				car3.transform.position = pos10.transform.position;
			}
			if(random3+groupa == 11)
			{
				car3.transform.position = pos11.transform.position;
			}
			if(random3+groupa == 12)
			{
				car3.transform.position = pos12.transform.position;
			}
			if(random3+groupa == 13)
			{
				car3.transform.position = pos13.transform.position;
			}
			if(random3+groupa == 14)
			{
				car3.transform.position = pos14.transform.position;
			}
			if(random3+groupa == 15)
			{
				car3.transform.position = pos15.transform.position;
			}
			if(random3+groupa == 16)
			{
				car3.transform.position = pos16.transform.position;
			}

			// car4 is placed by random4 plus groupa.
			if (random4+groupa == 1) {
				car4.transform.position = pos1.transform.position;
			}
			if (random4+groupa == 2) {
				car4.transform.position = pos2.transform.position;
			}
			if (random4+groupa == 3) {
				car4.transform.position = pos3.transform.position;
			}
			if (random4+groupa == 4) {
				car4.transform.position = pos4.transform.position;
			}
			if (random4+groupa == 5) {
				car4.transform.position = pos5.transform.position;
			}
			if(random4+groupa == 6)
			{
				car4.transform.position = pos6.transform.position;
			}
			if(random4+groupa == 7)
			{
				car4.transform.position = pos7.transform.position;
			}
			if(random4+groupa == 8)
			{
				car4.transform.position = pos8.transform.position;
			}
			if(random4+groupa == 9)
			{
				car4.transform.position = pos9.transform.position;
			}
			if(random4+groupa == 10)
			{
				car4.transform.position = pos10.transform.position;
			}
			if(random4+groupa == 11)
			{
				car4.transform.position = pos11.transform.position;
			}
			if(random4+groupa == 12)
			{
				car4.transform.position = pos12.transform.position;
			}
			if(random4+groupa == 13)
			{
				car4.transform.position = pos13.transform.position;
			}
			if(random4+groupa == 14)
			{
				car4.transform.position = pos14.transform.position;
			}
			if(random4+groupa == 15)
			{
				car4.transform.position = pos15.transform.position;
			}
			if(random4+groupa == 16)
			{
				car4.transform.position = pos16.transform.position;
			}

			// car5 is the last car of group a and is placed by random5 plus groupa.
			if (random5+groupa == 1) {
				car5.transform.position = pos1.transform.position;
			}
			if (random5+groupa == 2) {
				car5.transform.position = pos2.transform.position;
			}
			if (random5+groupa == 3) {
				car5.transform.position = pos3.transform.position;
			}
			if (random5+groupa == 4) {
				car5.transform.position = pos4.transform.position;
			}
			if (random5+groupa == 5) {
				car5.transform.position = pos5.transform.position;
			}
			if(random5+groupa == 6)
			{
				car5.transform.position = pos6.transform.position;
			}
			if(random5+groupa == 7)
			{
				car5.transform.position = pos7.transform.position;
			}
			if(random5+groupa == 8)
			{
				car5.transform.position = pos8.transform.position;
			}
			if(random5+groupa == 9)
			{
				car5.transform.position = pos9.transform.position;
			}
			if(random5+groupa == 10)
			{
				car5.transform.position = pos10.transform.position;
			}
			if(random5+groupa == 11)
			{
				car5.transform.position = pos11.transform.position;
			}
			if(random5+groupa == 12)
			{
				car5.transform.position = pos12.transform.position;
			}
			if(random5+groupa == 13)
			{
				car5.transform.position = pos13.transform.position;
			}
			if(random5+groupa == 14)
			{
				car5.transform.position = pos14.transform.position;
			}
			if(random5+groupa == 15)
			{
				car5.transform.position = pos15.transform.position;
			}
			if(random5+groupa == 16)
			{
				car5.transform.position = pos16.transform.position;
			}

			// Group b starts here. car6 uses random1 with groupb, so it holds the same rank within
			// its block of five as car1 holds within group a.
			if (random1+groupb == 1) {
				car6.transform.position = pos1.transform.position;
			}
			if (random1+groupb == 2) {
				car6.transform.position = pos2.transform.position;
			}
			if (random1+groupb == 3) {
				car6.transform.position = pos3.transform.position;
			}
			if (random1+groupb == 4) {
				car6.transform.position = pos4.transform.position;
			}
			if (random1+groupb == 5) {
				car6.transform.position = pos5.transform.position;
			}
			if(random1+groupb == 6)
			{
				car6.transform.position = pos6.transform.position;
			}
			if(random1+groupb == 7)
			{
				car6.transform.position = pos7.transform.position;
			}
			if(random1+groupb == 8)
			{
				car6.transform.position = pos8.transform.position;
			}
			if(random1+groupb == 9)
			{
				car6.transform.position = pos9.transform.position;
			}
			if(random1+groupb == 10)
			{
				car6.transform.position = pos10.transform.position;
			}
			if(random1+groupb == 11)
			{
				car6.transform.position = pos11.transform.position;
			}
			if(random1+groupb == 12)
			{
				car6.transform.position = pos12.transform.position;
			}
			if(random1+groupb == 13)
			{
				car6.transform.position = pos13.transform.position;
			}
			if(random1+groupb == 14)
			{
				car6.transform.position = pos14.transform.position;
			}
			if(random1+groupb == 15)
			{
				car6.transform.position = pos15.transform.position;
			}
			if(random1+groupb == 16)
			{
				car6.transform.position = pos16.transform.position;
			}

			// car7 is placed by random2 plus groupb.
			if (random2+groupb == 1) {
				car7.transform.position = pos1.transform.position;
			}
			if (random2+groupb == 2) {
				car7.transform.position = pos2.transform.position;
			}
			if (random2+groupb == 3) {
				car7.transform.position = pos3.transform.position;
			}
			if (random2+groupb == 4) {
				car7.transform.position = pos4.transform.position;
			}
			if (random2+groupb == 5) {
				car7.transform.position = pos5.transform.position;
			}
			if(random2+groupb == 6)
			{
				car7.transform.position = pos6.transform.position;
			}
			if(random2+groupb == 7)
			{
				car7.transform.position = pos7.transform.position;
			}
			if(random2+groupb == 8)
			{
				car7.transform.position = pos8.transform.position;
			}
			if(random2+groupb == 9)
			{
				car7.transform.position = pos9.transform.position;
			}
			if(random2+groupb == 10)
			{
				car7.transform.position = pos10.transform.position;
			}
			if(random2+groupb == 11)
			{
				car7.transform.position = pos11.transform.position;
			}
			if(random2+groupb == 12)
			{
				car7.transform.position = pos12.transform.position;
			}
			if(random2+groupb == 13)
			{
				car7.transform.position = pos13.transform.position;
			}
			if(random2+groupb == 14)
			{
				car7.transform.position = pos14.transform.position;
			}
			if(random2+groupb == 15)
			{
				car7.transform.position = pos15.transform.position;
			}
			if(random2+groupb == 16)
			{
				car7.transform.position = pos16.transform.position;
			}
			
			// car8 is placed by random3 plus groupb.
			if (random3+groupb == 1) {
				car8.transform.position = pos1.transform.position;
			}
			if (random3+groupb == 2) {
				car8.transform.position = pos2.transform.position;
			}
			if (random3+groupb == 3) {
				car8.transform.position = pos3.transform.position;
			}
			if (random3+groupb == 4) {
				car8.transform.position = pos4.transform.position;
			}
			if (random3+groupb == 5) {
				car8.transform.position = pos5.transform.position;
			}
			if(random3+groupb == 6)
			{
				car8.transform.position = pos6.transform.position;
			}
			if(random3+groupb == 7)
			{
				car8.transform.position = pos7.transform.position;
			}
			if(random3+groupb == 8)
			{
				car8.transform.position = pos8.transform.position;
			}
			if(random3+groupb == 9)
			{
				car8.transform.position = pos9.transform.position;
			}
			if(random3+groupb == 10)
			{
				car8.transform.position = pos10.transform.position;
			}
			if(random3+groupb == 11)
			{
				car8.transform.position = pos11.transform.position;
			}
			if(random3+groupb == 12)
			{
				car8.transform.position = pos12.transform.position;
			}
			if(random3+groupb == 13)
			{
				car8.transform.position = pos13.transform.position;
			}
			if(random3+groupb == 14)
			{
				car8.transform.position = pos14.transform.position;
			}
			if(random3+groupb == 15)
			{
				car8.transform.position = pos15.transform.position;
			}
			if(random3+groupb == 16)
			{
				car8.transform.position = pos16.transform.position;
			}
			
			// car9 is placed by random4 plus groupb.
			if (random4+groupb == 1) {
				car9.transform.position = pos1.transform.position;
			}
			if (random4+groupb == 2) {
				car9.transform.position = pos2.transform.position;
			}
			if (random4+groupb == 3) {
				car9.transform.position = pos3.transform.position;
			}
			if (random4+groupb == 4) {
				car9.transform.position = pos4.transform.position;
			}
			if (random4+groupb == 5) {
				car9.transform.position = pos5.transform.position;
			}
			if(random4+groupb == 6)
			{
				car9.transform.position = pos6.transform.position;
			}
			if(random4+groupb == 7)
			{
				car9.transform.position = pos7.transform.position;
			}
			if(random4+groupb == 8)
			{
				car9.transform.position = pos8.transform.position;
			}
			if(random4+groupb == 9)
			{
				car9.transform.position = pos9.transform.position;
			}
			if(random4+groupb == 10)
			{
				car9.transform.position = pos10.transform.position;
			}
			if(random4+groupb == 11)
			{
				car9.transform.position = pos11.transform.position;
			}
			if(random4+groupb == 12)
			{
				car9.transform.position = pos12.transform.position;
			}
			if(random4+groupb == 13)
			{
				car9.transform.position = pos13.transform.position;
			}
			if(random4+groupb == 14)
			{
				car9.transform.position = pos14.transform.position;
			}
			if(random4+groupb == 15)
			{
				car9.transform.position = pos15.transform.position;
			}
			if(random4+groupb == 16)
			{
				car9.transform.position = pos16.transform.position;
			}
			
			// car10 is the last car of group b and is placed by random5 plus groupb.
			if (random5+groupb == 1) {
				car10.transform.position = pos1.transform.position;
			}
			if (random5+groupb == 2) {
				car10.transform.position = pos2.transform.position;
			}
			if (random5+groupb == 3) {
				car10.transform.position = pos3.transform.position;
			}
			if (random5+groupb == 4) {
				car10.transform.position = pos4.transform.position;
			}
			if (random5+groupb == 5) {
				car10.transform.position = pos5.transform.position;
			}
			if(random5+groupb == 6)
			{
				car10.transform.position = pos6.transform.position;
			}
			if(random5+groupb == 7)
			{
				car10.transform.position = pos7.transform.position;
			}
			if(random5+groupb == 8)
			{
				car10.transform.position = pos8.transform.position;
			}
			if(random5+groupb == 9)
			{
				car10.transform.position = pos9.transform.position;
			}
			if(random5+groupb == 10)
			{
				car10.transform.position = pos10.transform.position;
			}
			if(random5+groupb == 11)
			{
				car10.transform.position = pos11.transform.position;
			}
			if(random5+groupb == 12)
			{
				car10.transform.position = pos12.transform.position;
			}
			if(random5+groupb == 13)
			{
				car10.transform.position = pos13.transform.position;
			}
			if(random5+groupb == 14)
			{
				car10.transform.position = pos14.transform.position;
			}
			if(random5+groupb == 15)
			{
				car10.transform.position = pos15.transform.position;
			}
			if(random5+groupb == 16)
			{
				car10.transform.position = pos16.transform.position;
			}

			// Group c starts here. car11 uses random1 with groupc. In race 1 groupc is 10, so
			// random1=2 puts car11 on pos12.
			if (random1+groupc == 1) {
				car11.transform.position = pos1.transform.position;
			}
			if (random1+groupc == 2) {
				car11.transform.position = pos2.transform.position;
			}
			if (random1+groupc == 3) {
				car11.transform.position = pos3.transform.position;
			}
			if (random1+groupc == 4) {
				car11.transform.position = pos4.transform.position;
			}
			if (random1+groupc == 5) {
				car11.transform.position = pos5.transform.position;
			}
			if(random1+groupc == 6)
			{
				car11.transform.position = pos6.transform.position;
			}
			if(random1+groupc == 7)
			{
				car11.transform.position = pos7.transform.position;
			}
			if(random1+groupc == 8)
			{
				car11.transform.position = pos8.transform.position;
			}
			if(random1+groupc == 9)
			{
				car11.transform.position = pos9.transform.position;
			}
			if(random1+groupc == 10)
			{
				car11.transform.position = pos10.transform.position;
			}
			if(random1+groupc == 11)
			{
				car11.transform.position = pos11.transform.position;
			}
			if(random1+groupc == 12)
			{
				car11.transform.position = pos12.transform.position;
			}
			if(random1+groupc == 13)
			{
				car11.transform.position = pos13.transform.position;
			}
			if(random1+groupc == 14)
			{
				car11.transform.position = pos14.transform.position;
			}
			if(random1+groupc == 15)
			{
				car11.transform.position = pos15.transform.position;
			}
			if(random1+groupc == 16)
			{
				car11.transform.position = pos16.transform.position;
			}
			
			// car12 is placed by random2 plus groupc.
			if (random2+groupc == 1) {
				car12.transform.position = pos1.transform.position;
			}
			if (random2+groupc == 2) {
				car12.transform.position = pos2.transform.position;
			}
			if (random2+groupc == 3) {
				car12.transform.position = pos3.transform.position;
			}
			if (random2+groupc == 4) {
				car12.transform.position = pos4.transform.position;
			}
			if (random2+groupc == 5) {
				car12.transform.position = pos5.transform.position;
			}
			if(random2+groupc == 6)
			{
				car12.transform.position = pos6.transform.position;
			}
			if(random2+groupc == 7)
			{
				car12.transform.position = pos7.transform.position;
			}
			if(random2+groupc == 8)
			{
				car12.transform.position = pos8.transform.position;
			}
			if(random2+groupc == 9)
			{
				car12.transform.position = pos9.transform.position;
			}
			if(random2+groupc == 10)
			{
				car12.transform.position = pos10.transform.position;
			}
			if(random2+groupc == 11)
			{
				car12.transform.position = pos11.transform.position;
			}
			if(random2+groupc == 12)
			{
				car12.transform.position = pos12.transform.position;
			}
			if(random2+groupc == 13)
			{
				car12.transform.position = pos13.transform.position;
			}
			if(random2+groupc == 14)
			{
				car12.transform.position = pos14.transform.position;
			}
			if(random2+groupc == 15)
			{
				car12.transform.position = pos15.transform.position;
			}
			if(random2+groupc == 16)
			{
				car12.transform.position = pos16.transform.position;
			}
			
			// car13 is placed by random3 plus groupc.
			if (random3+groupc == 1) {
				car13.transform.position = pos1.transform.position;
			}
			if (random3+groupc == 2) {
				car13.transform.position = pos2.transform.position;
			}
			if (random3+groupc == 3) {
				car13.transform.position = pos3.transform.position;
			}
			if (random3+groupc == 4) {
				car13.transform.position = pos4.transform.position;
			}
			if (random3+groupc == 5) {
				car13.transform.position = pos5.transform.position;
			}
			if(random3+groupc == 6)
			{
				car13.transform.position = pos6.transform.position;
			}
			if(random3+groupc == 7)
			{
				car13.transform.position = pos7.transform.position;
			}
			if(random3+groupc == 8)
			{
				car13.transform.position = pos8.transform.position;
			}
			if(random3+groupc == 9)
			{
				car13.transform.position = pos9.transform.position;
			}
			if(random3+groupc == 10)
			{
				car13.transform.position = pos10.transform.position;
			}
			if(random3+groupc == 11)
			{
				car13.transform.position = pos11.transform.position;
			}
			if(random3+groupc == 12)
			{
				car13.transform.position = pos12.transform.position;
			}
			if(random3+groupc == 13)
			{
				car13.transform.position = pos13.transform.position;
			}
			if(random3+groupc == 14)
			{
				car13.transform.position = pos14.transform.position;
			}
			if(random3+groupc == 15)
			{
				car13.transform.position = pos15.transform.position;
			}
			if(random3+groupc == 16)
			{
				car13.transform.position = pos16.transform.position;
			}
			
			// car14 is placed by random4 plus groupc.
			if (random4+groupc == 1) {
				car14.transform.position = pos1.transform.position;
			}
			if (random4+groupc == 2) {
				car14.transform.position = pos2.transform.position;
			}
			if (random4+groupc == 3) {
				car14.transform.position = pos3.transform.position;
			}
			if (random4+groupc == 4) {
				car14.transform.position = pos4.transform.position;
			}
			if (random4+groupc == 5) {
				car14.transform.position = pos5.transform.position;
			}
			if(random4+groupc == 6)
			{
				car14.transform.position = pos6.transform.position;
			}
			if(random4+groupc == 7)
			{
				car14.transform.position = pos7.transform.position;
			}
			if(random4+groupc == 8)
			{
				car14.transform.position = pos8.transform.position;
			}
			if(random4+groupc == 9)
			{
				car14.transform.position = pos9.transform.position;
			}
			if(random4+groupc == 10)
			{
				car14.transform.position = pos10.transform.position;
			}
			if(random4+groupc == 11)
			{
				car14.transform.position = pos11.transform.position;
			}
			if(random4+groupc == 12)
			{
				car14.transform.position = pos12.transform.position;
			}
			if(random4+groupc == 13)
			{
				car14.transform.position = pos13.transform.position;
			}
			if(random4+groupc == 14)
			{
				car14.transform.position = pos14.transform.position;
			}
			if(random4+groupc == 15)
			{
				car14.transform.position = pos15.transform.position;
			}
			if(random4+groupc == 16)
			{
				car14.transform.position = pos16.transform.position;
			}
			
			// car15 is placed by random5 plus groupc.
			if (random5+groupc == 1) {
				car15.transform.position = pos1.transform.position;
			}
			if (random5+groupc == 2) {
				car15.transform.position = pos2.transform.position;
			}
			if (random5+groupc == 3) {
				car15.transform.position = pos3.transform.position;
			}
			if (random5+groupc == 4) {
				car15.transform.position = pos4.transform.position;
			}
			if (random5+groupc == 5) {
				car15.transform.position = pos5.transform.position;
			}
			if(random5+groupc == 6)
			{
				car15.transform.position = pos6.transform.position;
			}
			if(random5+groupc == 7)
			{
				car15.transform.position = pos7.transform.position;
			}
			if(random5+groupc == 8)
			{
				car15.transform.position = pos8.transform.position;
			}
			if(random5+groupc == 9)
			{
				car15.transform.position = pos9.transform.position;
			}
			if(random5+groupc == 10)
			{
				car15.transform.position = pos10.transform.position;
			}
			if(random5+groupc == 11)
			{
				car15.transform.position = pos11.transform.position;
			}
			if(random5+groupc == 12)
			{
				car15.transform.position = pos12.transform.position;
			}
			if(random5+groupc == 13)
			{
				car15.transform.position = pos13.transform.position;
			}
			if(random5+groupc == 14)
			{
				car15.transform.position = pos14.transform.position;
			}
			if(random5+groupc == 15)
			{
				car15.transform.position = pos15.transform.position;
			}
			if(random5+groupc == 16)
			{
				car15.transform.position = pos16.transform.position;
			}
			
			// car16 is the only car that reads random6. Example: with groupc=10 and random6=3,
			// car16 goes to pos13, provided no earlier key is also 3.
			if (random6+groupc == 1) {
				car16.transform.position = pos1.transform.position;
			}
			if (random6+groupc == 2) {
				car16.transform.position = pos2.transform.position;
			}
			if (random6+groupc == 3) {
				car16.transform.position = pos3.transform.position;
			}
			if (random6+groupc == 4) {
				car16.transform.position = pos4.transform.position;
			}
			if (random6+groupc == 5) {
				car16.transform.position = pos5.transform.position;
			}
			if(random6+groupc == 6)
			{
				car16.transform.position = pos6.transform.position;
			}
			if(random6+groupc == 7)
			{
				car16.transform.position = pos7.transform.position;
			}
			if(random6+groupc == 8)
			{
				car16.transform.position = pos8.transform.position;
			}
			if(random6+groupc == 9)
			{
				car16.transform.position = pos9.transform.position;
			}
			if(random6+groupc == 10)
			{
				car16.transform.position = pos10.transform.position;
			}
			if(random6+groupc == 11)
			{
				car16.transform.position = pos11.transform.position;
			}
			if(random6+groupc == 12)
			{
				car16.transform.position = pos12.transform.position;
			}
			if(random6+groupc == 13)
			{
				car16.transform.position = pos13.transform.position;
			}
			if(random6+groupc == 14)
			{
				car16.transform.position = pos14.transform.position;
			}
			if(random6+groupc == 15)
			{
				car16.transform.position = pos15.transform.position;
			}
			if(random6+groupc == 16)
			{
				car16.transform.position = pos16.transform.position;
			}
		}

		// After frame 50 this runs every frame and clears movecars. Frame 50 itself falls between
		// the two checks, so on that frame nothing is placed and movecars is left unchanged.
		if (counts > 50) {
			movecars = false;
		}
	}
}
