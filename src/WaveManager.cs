/*
 * Runs monster waves. Start spreads twenty random points over the five type weights, and
 * CalculateNumbers splits numOfMonsters across the unlocked types. When checkFinish finds enough
 * kills, newWave grows the count and type range on set intervals, recomputes the split, resets
 * each MonsterManager's spawn count, and blocks new spawns through newAppear until the wave text
 * shows two seconds later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class WaveManager : MonoBehaviour {

	public static int wave;

	public List<float> percentage;
	public List<int> numbers;
	public bool newAppear = true;
	public Text waveText;

	public int numOfMonsters;
	public int monstersRange;
	public int wavesToAddAdditional;
	public int wavesToUnlockType;
	public int minRangeAdd;
	public int maxRangeAdd;
	public int daugiklis;
	public int maxMonstersOverall;
	public Animator anim1;

	public static int kills = 0;

	void Start () {
			Prime31.FlurryAnalytics.logEvent("In level",true);
			kills = 0;
			wave = 0;

			for(int i =1;i<=20;i++){
				// Integer Random.Range excludes its upper bound, so only indices 0 to 4 are
				// raised.
				percentage[UnityEngine.Random.Range(0,5)]++;
			}

			CalculateNumbers();
		}

		/// <summary>
		/// For example 10 monsters, range 2 and weights 5 and 3: the sum is 8, type 2 gets
		/// floor(30/8)=3, type 1 takes the remaining 7, and types 3 to 5 get zero.
		/// </summary>
		void CalculateNumbers(){
			float sum = 0;

			for(int i = 1; i<=monstersRange;i++){
				sum += percentage[i-1];
			}

			int suma2 = 0;

			for(int i = monstersRange;i>=2;i--){
				numbers[i-1] = Mathf.FloorToInt(numOfMonsters*percentage[i-1]/sum);
				suma2 += numbers[i-1]; 
			}
			// Type one absorbs what flooring leaves over, so the counts always add up to
			// numOfMonsters.
			numbers[0] = numOfMonsters - suma2;

			for(int i = monstersRange+1; i<=5;i++){
				numbers[i-1] = 0;
			}
		}

		public void checkFinish(){
			if(kills >= numOfMonsters){
				kills = 0;
				newWave();
			}
		}

		IEnumerator WaveText(){
			yield return new WaitForSeconds(2);

			waveText.text = "Wave "+(wave+1);
			waveText.GetComponent<WaveTextFade>().fade = true;
			anim1.Play("top_bottom",-1,0);
			newAppear = true;
		}

		void newWave(){
			wave++;
			if(wave == 1){
				Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_1", true);
			}

			if(wave == 9){
				Prime31.PlayGameServices.unlockAchievement("YOUR_ACHIEVEMENT_ID_2", true);
			}

			// Every wavesToAddAdditional waves, adds daugiklis times a random integer from
			// minRangeAdd to maxRangeAdd inclusive, capped at maxMonstersOverall.
			if(wave%wavesToAddAdditional == 0){
				numOfMonsters = numOfMonsters+ Mathf.FloorToInt(daugiklis*Random.Range(minRangeAdd,maxRangeAdd+1));
				numOfMonsters = Mathf.Min(numOfMonsters,maxMonstersOverall);
			}
			if(wave%wavesToUnlockType == 0){
				monstersRange++;
				monstersRange = Mathf.Min(monstersRange,5);
			}
			newAppear = false;
			StartCoroutine("WaveText");
			CalculateNumbers();
			foreach(MonsterManager monsterManager in GetComponents<MonsterManager>()){
				monsterManager.currentMonsters = 0;
			}
		}
}
