/*
 * Holds per-level data: 20 rows of ten ints in levelTask. On Start, column 4 of each row is
 * replaced with the stored "record_i" value.
 */
using UnityEngine;

public class Level : MonoBehaviour {

	public int[] bullEyePostion;
	public int[] bullEyeType;

	public int[] levelStar;

	// Assets Level Variable
	public int[] bg_ = new int[]{}; // Target Bg

	/// <summary>
	/// One entry per level, 20 in all, matching the rows of levelTask.
	/// </summary>
	public int[] scoreType = new int[]{0, 1, 0, 0, 0, 1, 1, 1, 0, 1, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1}; // Score Type

	//4 : Record

	public int[][] levelTask = new int[][] {
	//1
	new int[]{500, 1, 4, 500, 0, 5, -5, 0, 3, 1},
	//2
	new int[]{400, 1, 7, 900, 0, 3, -5, 0, 3, 3},
	//3
	new int[]{700, 1, 7, 1900, 0, 3, -5, 0, 3, 5},
	//4
	new int[]{600, 1, 9, 1100, 0, 5, -5, 0, 5, 4},
	//5
	new int[]{400, 2, 9, 1400, 0, 5, -5, 0, 5, 4},
	//6
	new int[]{700, 2, 7, 1200, 0, 6, -6, 0, 4, 3},
	//7
	new int[]{700, 2, 6, 1200, 0, 5, -6, 0, 2, 3},
	//8
	new int[]{400, 1, 5, 900, 0, 5, -6, 0, 2, 3},
	//9
	new int[]{600, 2, 12, 2100, 0, 5, -6, 0, 6, 6},
	//10
	new int[]{700, 2, 6, 1200, 0, 4, -7, 0, 3, 3},
	//11
	new int[]{400, 2, 10, 1900, 0, 6, -6, 0, 3, 5},
	//12
	new int[]{1000, 3, 6, 1500, 0, 5, -6, 0, 1, 3},
	//13
	new int[]{800, 2, 10, 1800, 0, 5, -6, 0, 2, 6},
	//14
	new int[]{900, 3, 11, 2400, 0, 6, -6, 0, 2, 6},
	//15
	new int[]{1100, 2, 11, 2100, 0, 4, -7, 0, 2, 6},
	//16
	new int[]{2000, 6, 15, 4200, 0, 5, -7, 0, 6, 9},
	//17
	new int[]{900, 3, 12, 2200, 0, 5, -7, 0, 5, 6},
	//18
	new int[]{700, 2, 7, 900, 0, 6, -8, 0, 1, 3},
	//19
	new int[]{900, 3, 10, 2100, 0, 6, -8, 0, 4, 6},
	//20
	new int[]{1600, 4, 15, 3100, 0, 6, -8, 0, 4, 8}
	};

	public string[][] levelTaskText = new string[][] {
		new string[]{"Hit Red Apple ", "More Than"}
	};

	void Start () {
		loadGameAssets ();
	}

	public void loadGameAssets(){
		for(int i = 0; i < levelTask.Length; i++){
			// Keys are 0-based, so level 1 reads "record_0"; a missing key yields 0.
			levelTask[i][4] = PlayerPrefs.GetInt("record_" + i);
		}
	}
}
