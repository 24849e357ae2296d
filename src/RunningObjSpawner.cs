/*
 * Spawns enemy prefabs on a repeating timer and pauses while the result screen shows. Each tick
 * spawns CurrentEnemyFreq enemies. Once kills reach CurrentWaveCount, the next wave gets one more
 * enemy per tick and a higher kill target, and it starts after the cool-down time. All difficulty
 * values live in the shared GameState.
 */
using UnityEngine;

public class RunningObjSpawner : MonoBehaviour {

	private GameState currentState;
    private bool isSpawining;
    private bool isGameRunning = true;

    

	// Use this for initialization
	void Start () {
		currentState = GameState.Instance;
        EnableSpawning (true);
	}

	void Update()
	{
		// isGameRunning catches changes of the result screen, so the timer starts or stops once
		// per change instead of every frame.
		if (currentState.IsCurrentResulScreenShown && isGameRunning)
        {
			isGameRunning = false;
			EnableSpawning (false);
		} else if (!currentState.IsCurrentResulScreenShown && !isGameRunning)
        {
			isGameRunning = true;
			EnableSpawning (true);

		}

	}

    public void EnableSpawning(bool en)
    {
		if (en) {
			isSpawining = true;
			InvokeRepeating ("SpawnRandomRunningObj", currentState.CurrentFreqTime, currentState.CurrentFreqTime);
		} else {
			isSpawining = false;
			CancelInvoke ("SpawnRandomRunningObj");
		}
    }

    public void SpawnRandomRunningObj()
	{
		if (!isSpawining)
			return;
        // Example: with frequency 1, wave 20 and 20 kills, the frequency becomes 2 and the wave
        // target becomes 40, and ticks resume after CurrentCoolDownTime.
        if (currentState.CurrentEnemyKilled >= currentState.CurrentWaveCount)
        {
            CancelInvoke("SpawnRandomRunningObj");
            currentState.CurrentEnemyFreq += 1;
            currentState.CurrentWaveCount += currentState.CurrentEnemyFreq * 10;
            InvokeRepeating("SpawnRandomRunningObj", currentState.CurrentCoolDownTime,
                               currentState.CurrentFreqTime);
            PrintCurrentDiffculty();
            return;
        }
        
        for (int i = 0; i < currentState.CurrentEnemyFreq; i++)
		{
				Utils.CreateGameObject ("Prefabs/EnemyPrfab", this.gameObject, Vector3.zero);
		}
        
	}

    private void PrintCurrentDiffculty()
    {
        Debug.Log(currentState.CurrentEnemyFreq + " === frequncy");
        Debug.Log(currentState.CurrentFreqTime + " === frequncy TIME");
        Debug.Log(currentState.CurrentWaveCount + " === WAVE COUNT");
        Debug.Log(currentState.CurrentEnemyDamage + " === DAMAGE");
        Debug.Log(currentState.CurrentCoolDownTime + " === COOL DOWN");
        Debug.Log(currentState.CurrentEnemyKilled + " === KILLED");
    }
    
}
