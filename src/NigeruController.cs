/*
 * Sends a character around a looping list of waypoints with a NavMeshAgent and picks a new random
 * speed every three seconds. It plays a sound when the player comes within 3 units, and on first
 * contact it stops the character with a damage animation and sound. Start leaves the agent
 * stopped, so it only walks once isStopped is cleared.
 */
using UnityEngine;
using UnityEngine.AI;

public class NigeruController : MonoBehaviour
{
    bool atariFLG;
    bool nearFlg;
    public float minSpeed;
    public float maxSpeed;
    public GameObject PlayerObj;
    public GameObject SoundObj;
    public string nearSound;
    public string atariSound;
    public Transform[] target;
    int destPoint;

    NavMeshAgent agent;
    Animator animator;
    AudioSource soundSource;

    float timeleft = 0.0f;

    void Start()
    {
        animator = GetComponent<Animator>();
        soundSource = SoundObj.GetComponent<AudioSource>();
        agent = GetComponent<NavMeshAgent>();
        agent.isStopped = true;
        NextPoint();//最初の目的地設定
    }
    void NextPoint()
    {
        
        agent.destination = target[destPoint].position;//目的地設定

        // The modulo wraps the index: with 3 targets, destPoint goes 0, 1, 2, 0, so the route
        // loops.
        destPoint = (destPoint + 1) % target.Length;//次の目的地を準備
    }

    void Update()
    {
        float Length_m = Vector3.Distance(PlayerObj.transform.position, this.transform.position);
        timeleft -= Time.deltaTime;
        // timeleft starts at 0, so a speed is picked on the first frame and then again every 3
        // seconds.
        if (timeleft <= 0.0)
        {
            // タイムアップです
            timeleft = 3.0f;
            agent.speed = Random.Range(minSpeed, maxSpeed);
        }
        if (Length_m < 3 && !nearFlg)
        {
            // nearFlg makes the near sound fire once per approach and rearms only after the player
            // is 3 units or more away again.
            nearFlg = true;
            if (!soundSource.isPlaying && !atariFLG)
            {
                soundSource.clip = Resources.Load<AudioClip>(nearSound);
                soundSource.PlayOneShot(soundSource.clip);
            }
        }
        if (Length_m >= 3)
        {
            nearFlg = false;
        }
        //NavMeshAgent.pathPending プロパティは nullable ではありません ナビゲーション計算がまだ進行中かどうかを示すブール値プロパティ
        if (!agent.pathPending && agent.remainingDistance < 0.5f)//SetDestinationで指定した値は最終決定地ではなく、より良いものが見つかれば変更される
            NextPoint();
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !atariFLG)
        {
            atariFLG = true;
            agent.isStopped = true;
            animator.Play("damage");
            soundSource.clip = Resources.Load<AudioClip>(atariSound);
            soundSource.PlayOneShot(soundSource.clip);
        }
    }
}
