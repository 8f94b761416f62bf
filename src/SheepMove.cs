/*
 * Walks a sheep by NavMeshAgent toward insidePoint or outsidePoint after a 4-second start delay,
 * matching the walk, run or idle animation. Only an object named LostSheep reacts to the player.
 * Within 5 units, a true Bark parameter on anim sets woofCon, and from then the sheep heads inside
 * and runs. When it is farther than 5 units, Check runs 3 seconds later and sends it back outside
 * if it is still that far.
 */
using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
public class SheepMove : MonoBehaviour
{
    private UnityEngine.NavMeshAgent navMesh;
    public GameObject insidePoint;
    public GameObject outsidePoint;
    public GameObject player;
    private float distance;
    public bool insideSheep;
    /// <summary>
    /// woofCon is static, so one bark counts for every instance, and each instance's Start clears
    /// it.
    /// </summary>
    public static bool woofCon;
    public Animator anim;
    private Animation animation;
    private bool oneTime;
    private bool delay;

    void Start()
    {
        navMesh = GetComponent<UnityEngine.NavMeshAgent>();
        woofCon = false;
        oneTime = true;
        delay = false;
        animation = GetComponent<Animation>();
        Invoke("StartMoving", 4);
        
    }

    void StartMoving()
    {
        // Until this runs, Update sets no destination.
        delay = true;
    }

    void Update()
    {
        // This needs a clip named run on the Animation component.
        animation["run"].speed = 1.4f;

        if (delay == true)
        {
            distance = Vector3.Distance(transform.position, player.transform.position);

            if(this.gameObject.name == "LostSheep")
            {
                if (distance < 5)
                {
                    if (anim.GetBool("Bark"))
                    {
                        woofCon = true;
                    }

                    if (woofCon)
                    {
                        insideSheep = true;
                    }
                }
                else
                {
                    if (oneTime)
                    {
                        // oneTime keeps just one Check pending, and Check re-arms it.
                        Invoke("Check", 3);
                        oneTime = false;
                    }
                }
            }
            
            if (insideSheep)
            {
                navMesh.SetDestination(insidePoint.transform.position);
            }
            else
            {
                navMesh.SetDestination(outsidePoint.transform.position);
            }

            // At the destination remainingDistance is 0, so the sheep idles. A LostSheep within 5
            // units before any bark keeps its previous speed and animation.
            if (navMesh.remainingDistance > 0)
            {
                if (this.gameObject.name == "LostSheep")
                {
                    if (distance < 5)
                    {
                        if (woofCon)
                        {
                            navMesh.speed = 2.2f;
                            this.gameObject.GetComponent<Animation>().Play("run", PlayMode.StopAll);
                        }
                    }
                    else
                    {
                        navMesh.speed = 1;
                        this.gameObject.GetComponent<Animation>().Play("walk", PlayMode.StopAll);
                    }
                }

                else
                {
                    navMesh.speed = 1;
                    this.gameObject.GetComponent<Animation>().Play("walk", PlayMode.StopAll);
                }
            }
            else
            {
                this.gameObject.GetComponent<Animation>().Play("idle1", PlayMode.StopAll);
            }
        }
    }

    void Check()
    {
        oneTime = true;
        if (distance > 5)
        {
            insideSheep = false;
        }
    }
}
