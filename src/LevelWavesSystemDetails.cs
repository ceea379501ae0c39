/*
 * Fills a level's enemy waves at start-up. Start takes the EnemyWaveSystem on the same object,
 * then adds a boss to the last wave and seven army enemies spread over the first three waves. Both
 * come from arrays on the GameLevelsManager singleton, indexed by
 * GenericVariables.currentSelectedEnemy, and are placed at the scene's marker objects. The army is
 * chosen from the current mode's level counter, and only the first army enemy starts active.
 */
using UnityEngine;

public class LevelWavesSystemDetails : MonoBehaviour {

    /// <summary>
    /// Marker whose position the boss is moved to.
    /// </summary>
    [Header("Boss Position in Game Level")]
    public GameObject bossPOS;

    /// <summary>
    /// Needs at least seven markers; army enemy i is placed at entry i.
    /// </summary>
    [Header("Army POS")]
    public GameObject[] enemyArmyPOS;

    public EnemyWaveSystem enemyWaveSystem;

    // Use this for initialization
    void Start ()
    {
        // Overwrites any inspector assignment, so the EnemyWaveSystem must sit on this same
        // object.
        enemyWaveSystem = GetComponent<EnemyWaveSystem>();

        // The boss is added before the army, so it is appended to the last wave's list first.
        addBossOnList();
        addEnemyArmyOnList();
    }


    //Adding Wave the boss in ememy list
    public void addBossOnList()
    {
		GameObject enemy = Instantiate(GenericSingletonClass<GameLevelsManager>.Instance.enemy[GenericVariables.currentSelectedEnemy]);
        enemy.transform.position = bossPOS.transform.position;
        enemy.SetActive(false);

        // Appends to the last wave; with exactly three waves, this wave also receives the seventh
        // army enemy.
        enemyWaveSystem.EnemyWaves[enemyWaveSystem.EnemyWaves.Length - 1].EnemyList.Add(enemy);
    }

    public void addEnemyArmyOnList()
    {
        // Uses the selected mode's progress counter, not userLevelChoice, so replaying an earlier
        // level still spawns the army chosen for the mode's current level.
        if (GenericVariables.currentSelectedMode == 0)
        {
            addArmyEnemiesOnLevel(GenericVariables.easyModeCurrentLevel);
        }
        else if (GenericVariables.currentSelectedMode == 1)
        {
            addArmyEnemiesOnLevel(GenericVariables.mediumCurrentLevel);
        }
        else if (GenericVariables.currentSelectedMode == 2)
        {
            addArmyEnemiesOnLevel(GenericVariables.hardModeCurrentLevel);
        }
        else if (GenericVariables.currentSelectedMode == 3)
        {
            addArmyEnemiesOnLevel(GenericVariables.hellModeCurrentLevel);
        }

    }

    /// <summary>
    /// Levels 1 to 10 all run the same loop. Any other level, including 11 to 15, adds no army and
    /// leaves only the boss.
    /// </summary>
    private void addArmyEnemiesOnLevel(int level)
    {
        if (level == 1 || level == 2)
        {
            // count is the wave index: i 0–2 go to wave 0, i 3–5 to wave 1 and i 6 to wave 2. That
            // gives waves of 3, 3 and 1, so EnemyWaves needs at least three entries.
            int count = 0;
            for (int i = 0; i < 7; i++)
            {
                if (i == 3)
                {
                    count++;
                }
                else if (i == 6)
                {
                    count++;
                }
                GameObject enemy = Instantiate(GenericSingletonClass<GameLevelsManager>.Instance.Enemyarmy[GenericVariables.currentSelectedEnemy]);
                enemy.transform.position = enemyArmyPOS[i].transform.position;
                enemy.SetActive(false);

                // Only the first enemy of wave 0 starts active; the rest stay inactive in their
                // wave lists.
                if (i == 0)
                {
                    enemy.SetActive(true);
                }

                enemyWaveSystem.EnemyWaves[count].EnemyList.Add(enemy);
            }
        }
        else if (level == 3 || level == 4)
        {
            int count = 0;
            for (int i = 0; i < 7; i++)
            {
                if (i == 3)
                {
                    count++;
                }
                else if (i == 6)
                {
                    count++;
                }
                GameObject enemy = Instantiate(GenericSingletonClass<GameLevelsManager>.Instance.Enemyarmy[GenericVariables.currentSelectedEnemy]);
                enemy.transform.position = enemyArmyPOS[i].transform.position;
                enemy.SetActive(false);

                if (i == 0)
                {
                    enemy.SetActive(true);
                }

                enemyWaveSystem.EnemyWaves[count].EnemyList.Add(enemy);
            }
        }
        else if (level == 5 || level == 6)
        {
            int count = 0;
            for (int i = 0; i < 7; i++)
            {
                if (i == 3)
                {
                    count++;
                }
                else if (i == 6)
                {
                    count++;
                }
                GameObject enemy = Instantiate(GenericSingletonClass<GameLevelsManager>.Instance.Enemyarmy[GenericVariables.currentSelectedEnemy]);
                enemy.transform.position = enemyArmyPOS[i].transform.position;
                enemy.SetActive(false);

                if (i == 0)
                {
                    enemy.SetActive(true);
                }

                enemyWaveSystem.EnemyWaves[count].EnemyList.Add(enemy);
            }
        }
        else if (level == 7 || level == 8)
        {
            int count = 0;
            for (int i = 0; i < 7; i++)
            {
                if (i == 3)
                {
                    count++;
                }
                else if (i == 6)
                {
                    count++;
                }
                GameObject enemy = Instantiate(GenericSingletonClass<GameLevelsManager>.Instance.Enemyarmy[GenericVariables.currentSelectedEnemy]);
                enemy.transform.position = enemyArmyPOS[i].transform.position;
                enemy.SetActive(false);

                if (i == 0)
                {
                    enemy.SetActive(true);
                }

                enemyWaveSystem.EnemyWaves[count].EnemyList.Add(enemy);
            }
        }
        else if (level == 9 || level == 10)
        {
            int count = 0;
            for (int i = 0; i < 7; i++)
            {
                if (i == 3)
                {
                    count++;
                }
                else if (i == 6)
                {
                    count++;
                }
                GameObject enemy = Instantiate(GenericSingletonClass<GameLevelsManager>.Instance.Enemyarmy[GenericVariables.currentSelectedEnemy]);
                enemy.transform.position = enemyArmyPOS[i].transform.position;
                enemy.SetActive(false);

                if (i == 0)
                {
                    enemy.SetActive(true);
                }

                enemyWaveSystem.EnemyWaves[count].EnemyList.Add(enemy);
            }
        }
    }


    public void addBossAndArmyFeaturesByLevelModes()
    {
        #region Mode EASY
        if (GenericVariables.currentSelectedMode == 0)
        {
        }
        #endregion

        #region Mode Medium
        if (GenericVariables.currentSelectedMode == 1)
        {
        }
        #endregion

        #region Mode Hard
        if (GenericVariables.currentSelectedMode == 2)
        {
        }
        #endregion

        #region Mode Hell
        if (GenericVariables.currentSelectedMode == 3)
        {
        }
        #endregion
    }



}
