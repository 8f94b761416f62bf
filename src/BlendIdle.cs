/*
 * On each entry to the state, sets the Idle float to a random value from 0 to 4.
 */
using UnityEngine;

public class BlendIdle : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetFloat("Idle", Random.Range(0f, 4f));
    }

    void Update()
    {
    }
}
