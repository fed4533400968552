/*
 * Holds the scene-wide controller reached through Gm, which decides which player is controlled and
 * moves between scenes. Awake freezes every player and queues them, then takes the first one out
 * as the active player. Swap returns the active player to the end of the queue and takes out the
 * next one in a timed coroutine, so with two players control alternates. GoalCount loads the next
 * scene once enough goals are reached.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[SelectionBase]
public class GameManager : MonoBehaviour
{

    private static GameManager _gm;

    public bool canSwap = true;

    public PlayerManager[] allplayers;

    public Queue<PlayerManager> playerqueue = new Queue<PlayerManager>();

    [HideInInspector]
    public PlayerManager activePlayer;
    private int GoalAmount=2;
    private int _goalcount;

    public static GameManager Gm
    {
        get
        {
            return _gm;
        }
       
    }

    public int GoalCount
    {
        get
        {
            return _goalcount;
        }
        set
        {
            _goalcount = value;
            // This check runs before the clamp below, so with GoalAmount 2 a count going from 1 to
            // 2 loads the next build index.
            if (_goalcount >= GoalAmount)
            {
                NextScene();
            }
            if (_goalcount < 0)
            {
                _goalcount = 0;
            }
        } 
    }

    void Awake()
    {
        canSwap = true;
        _gm = this;
        for (int i = 0; i < allplayers.Length; i++)
        {
            allplayers[i].ChangeVPToFrozen();
            allplayers[i].SetCamera(false);
            playerqueue.Enqueue(allplayers[i]);
        }

        // The active player is kept out of the queue. Dequeue throws if allplayers is empty.
        activePlayer = playerqueue.Dequeue();
        activePlayer.ChangeVPToBlobb();
        activePlayer.SetCamera(true);
    }
    private bool inSwap = false;

    void Update()
    {
        if(Input.GetButtonDown("Swap"))
        {
            Swap();   
        }
        if (Input.GetButtonDown("Reload"))
        {
            ReloadScene();
        }
        if (Input.GetButtonDown("Menu"))
        {
            LoadMenu();
        }
    }

    public void Swap()
    {
     if (!canSwap)
            {
                return;
            }
        // inSwap stops a second coroutine from starting while one is still running.
        if(inSwap)
        {
            return;
        }
        inSwap=true;
        StartCoroutine(SwapEnumerator());
    }   

    public IEnumerator SwapEnumerator()
    {
        activePlayer.ChangeVPToFrozen();
        playerqueue.Enqueue(activePlayer);
        yield return new WaitForSeconds(0.5f);
        activePlayer.SetCamera(false);
        activePlayer = playerqueue.Dequeue();
        activePlayer.SetCamera(true);
        yield return new WaitForSeconds(0.5f);
        activePlayer.ChangeVPToBlobb();
        inSwap=false;
    }

 

    public void NextScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    public void ReloadScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void LoadMenu()
    {
        SceneManager.LoadScene(0);
    }

}
