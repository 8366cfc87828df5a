/*
 * Loads the MainMenu scene as the animator leaves the state that carries this behaviour.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class AfterWelcome : StateMachineBehaviour
{
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SceneManager.LoadScene("MainMenu");
        Debug.Log("Load Menu");
    }

}
