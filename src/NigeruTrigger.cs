/*
 * When the player enters this trigger, it plays a voice clip on the shared audio source unless
 * something is already playing. It then starts the linked character's NavMeshAgent, sets its
 * SURPRISED expression fully, and switches it to the run animation.
 */
using UnityEngine;
using UnityEngine.AI;
using VRM;

public class NigeruTrigger : MonoBehaviour
{
    bool nigeFLG;
    public string nigeVoice;
    public GameObject SoundObj;
    AudioSource soundSource;
    public GameObject nigeChara;
    NavMeshAgent agent;
    VRMBlendShapeProxy proxy;
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        soundSource = SoundObj.GetComponent<AudioSource>();
        agent = nigeChara.GetComponent<NavMeshAgent>();
        proxy = nigeChara.GetComponent<VRMBlendShapeProxy>();
        animator = nigeChara.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            nigeFLG = true;
            if (!soundSource.isPlaying)
            {
                soundSource.clip = Resources.Load<AudioClip>(nigeVoice);
                soundSource.PlayOneShot(soundSource.clip);
            }
            // Clearing isStopped lets the character head for the destination already set by
            // NigeruController, whose Start sets a destination but leaves the agent stopped.
            agent.isStopped = false;
            proxy.ImmediatelySetValue("SURPRISED", 1);
            animator.Play("run");
        }
    }
}
