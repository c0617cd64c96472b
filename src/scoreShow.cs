/*
 * Rolls a score onto digit meshes s1 to s9, where s1 is the ones place. Awake hides all digits and
 * both commas. ShowScore rounds the score and, place by place, shifts each digit mesh's UVs one
 * step at a time from 0 up to its digit, every 0.05 seconds. Commas appear once all digits are
 * shown and the score has more than three or more than six digits.
 */
using UnityEngine;
using System.Collections;

public class scoreShow : MonoBehaviour {

private GameObject comma1;
private GameObject comma2;
private float OFFSET = 0.048828125f;

void Awake () {
for(int i = 1; i <= 9; i++) {
string number = i.ToString();
GameObject digit = transform.Find("s"+number).gameObject;
digit.renderer.enabled = false;
		}

comma1 = transform.Find("comma 1000").gameObject;
comma2 = transform.Find("comma 1000000").gameObject;
comma1.renderer.enabled = false;
comma2.renderer.enabled = false;

	}

public void ShowScore(float theScorez) {
StartCoroutine(ShowScoreOverTime(theScorez));
	}


IEnumerator ShowScoreOverTime(float theScore) {

float theScoreInt = Mathf.Round(theScore);
string theScoreString = theScoreInt.ToString();
int[] theScoreArray = new int[theScoreString.Length];

for (int i = 0; i < theScoreString.Length; i++) {
// Reads from the right, so 1234 gives the array [4, 3, 2, 1] and s1 shows the 4.
string currentPlace = theScoreString.Substring(theScoreString.Length-i-1, 1);
int theDigit = int.Parse(currentPlace);
theScoreArray[i] = theDigit;		
		}

for (int i = 0; i < theScoreString.Length; i++) {
int digitPlace = i + 1;
string digitName = digitPlace.ToString();
GameObject digitObject = transform.Find("s"+digitName).gameObject;

MeshFilter meshF1 = (MeshFilter)digitObject.GetComponent(typeof(MeshFilter));
Mesh mesh1 = meshF1.mesh;
Vector2[] uvs1 = mesh1.uv;

		//stored default UVs (because the current list of UVs will be changed over time)
		Vector2[] defaultUVs1 = new Vector2[uvs1.Length];
		for (int j = 0; j < uvs1.Length; j++) {
			defaultUVs1[j] = new Vector2(uvs1[j].x, uvs1[j].y);
		}

digitObject.renderer.enabled = true;
// Runs up to and including the digit, so a 3 takes four steps with offsets 0, 1, 2 and 3 times
// OFFSET, ending on 3.
for (int k = 0; k <= theScoreArray[i]; k++) {
			float offset = OFFSET * k;

			for (int l = 0; l < uvs1.Length; l++) {
			// Starts each step from the stored UVs so the offsets do not pile up from step to
			// step.
			uvs1[l] = new Vector2(defaultUVs1[l].x, defaultUVs1[l].y);
			uvs1[l] = new Vector2(uvs1[l].x + offset, uvs1[l].y);
			}

			mesh1.uv = uvs1;
			yield return new WaitForSeconds(0.05f);
				}
		}

	if (theScoreString.Length > 3) {
	comma1.renderer.enabled = true;
	}

	if (theScoreString.Length > 6) {
	comma2.renderer.enabled = true;
	}
	}
}
