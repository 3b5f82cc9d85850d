/*
 * Drives one enemy animal. It walks forward for its first four seconds, then idles until the
 * player comes within 15 units or a nearby animal dies, and then it runs. A running animal either
 * steers by a forward raycast or, from mission value 20 up, turns to chase and attack the player.
 * Update gates all movement on gameOver, the animator, the time scale and the isMissionVal and
 * ishit flags, and Move does the stepping. When an arrow kills it, ArrowHit makes a ragdoll,
 * alerts other enemies through SenddeathPosition and removes the object eight seconds later.
 */
using UnityEngine;
using System.Collections;

public class Animal_AI : MonoBehaviour
{
    public float Distance;
    public float ROTATE_SPEED = 15;
    public GameObject player;
    public float movementSpeed = 5.0f;
    private Vector3 moveDirection = Vector3.zero;
    private CharacterController _controller;
    public  float gravity = 20.0f;
    private Transform _playerTransform;
    public float speed = 1.0f;
    public Animator anim;
    /// <summary>
    /// Stops Update entirely. It is set on death in ArrowHit and when the controller's
    /// Stopanimation ends a chase.
    /// </summary>
    public bool gameOver = false;
    public GameObject Rag_Doll;
    public bool isZombie2nd;
    public bool isRun;   
    public bool isMissionVal;
    /// <summary>
    /// When true the animal faces, chases and can attack the player. StartRun sets it for mission
    /// values of 20 or more; otherwise Update steers by raycast.
    /// </summary>
    public bool isNotarcher;
    public bool istrue=false;
    /// <summary>
    /// Set by slow. While true, Update no longer calls Move, so the animal stays where the arrow
    /// slowed it.
    /// </summary>
    public bool ishit;
    public bool isArcherdie;
    public AudioClip crashSoft , crashHard;
    private AudioSource source;
    public GameControllerAnimal controle;
    GameObject controler1;
    public GameObject[] targetBox;
    private Animal_AI[] Enemynotmove;
    public  float raycastHieght = 1.2f;
    float maxRotSpeed = 400.0f;  // rotate faster towards the plasyer 
    /// <summary>
    /// Damping state that SmoothDampAngle in Move carries between frames; minTime is its smoothing
    /// time and maxRotSpeed caps degrees per second.
    /// </summary>
    float velocity = 0.0f;
    float minTime = 0.1f;  
    float distancePosi;
    int i = 0;
    /// <summary>
    /// Radius within which another animal's death starts this one running: 30 from mission value 23
    /// up, otherwise 13.
    /// </summary>
    int dist;
    int missionVal;
    /// <summary>
    /// Zero means sound is on; any other stored value keeps the ambient loop and the death sound
    /// silent.
    /// </summary>
    int SoundVal;
    public bool attack= false;
    bool run_Stop=false;
    bool isSound;
    public ArcherControll player_Control;
    public AudioClip DieSound;
    void Start()
    {
        source = GetComponent<AudioSource>();
        isRun = false;
            controler1 = GameObject.FindGameObjectWithTag("Controller");
            controle = controler1.GetComponent<GameControllerAnimal>();

        _controller = GetComponent<CharacterController>();
        player = GameObject.FindGameObjectWithTag("Player");
        player_Control = player.GetComponent<ArcherControll>();
        // Each tag must find an object, and the inspector array must already hold at least two
        // slots.
        targetBox[0]=GameObject.FindGameObjectWithTag("target0");
        targetBox[1]=GameObject.FindGameObjectWithTag("target1");
        i = 0;
        isMissionVal = true;
        missionVal = PlayerPrefs.GetInt("Value");
        // Example: a stored value of 25 gives radius 30 and speed 5, while 10 gives radius 13 with
        // the default speed. StartRun later sets speed to 5.5 either way.
        if (missionVal >= 23)
        {
            dist = 30;
            speed = 5f;

        }
        else
        {
            dist = 13;
        }
        SoundVal = PlayerPrefs.GetInt("Soundoff");
        soundfunc();
        // Limb bodies start kinematic so they follow the animation until RagDollREnable releases
        // them on death.
        Rigidbody[] ragDollBodies = this.gameObject.GetComponentsInChildren<Rigidbody>();

        foreach (Rigidbody rag in ragDollBodies)
        {
            rag.isKinematic = true;
        }
        gravity = 40;
        // isMissionVal is true here, so the animal walks along its facing for the four seconds
        // before Idlemove stops it.
        StartCoroutine(Idlemove());
    }
    public IEnumerator Idlemove()
    {
        yield return new WaitForSeconds(4.0f);
        runMove();
    }
    /// <summary>
    /// Scheduled once per run by StartRun for low mission values, so such an animal runs for 25
    /// seconds before calming down.
    /// </summary>
    public IEnumerator DeathIdlemove()
    {
        yield return new WaitForSeconds(25.0f);
        runMove();
    }
    /// <summary>
    /// Stops movement and picks ActionA 0 or 1, since the integer Range excludes 2. Clearing isRun
    /// and run_Stop lets a new run start, and Update restarts one next frame if the player is still
    /// within 15 units.
    /// </summary>
    public void runMove()
    {
        isRun = false;
       
        isMissionVal = false;
       
        anim.SetInteger("ActionA", Random.Range(0, 2));
        
        run_Stop = false;
    }
    void soundfunc()
    {
        StartCoroutine(Soundon());
    }
    IEnumerator Soundon()
    { 
        // Waits 8 to 14 whole seconds and plays only when sound is on and nothing is playing. The
        // next cycle is scheduled only in that case, so the loop ends the first time the check
        // fails.
        yield return new WaitForSeconds(Random.Range(8,15));
        if (SoundVal == 0 && !source.isPlaying)
        {
            source.Play();
            yield return new WaitForSeconds(4.0f);
            soundfunc();
        }
    }
    public void gameovert()
    {
    }
    public void ragdoll()
    { 
    }
    public void FollowEffect()
    {
        player_Control.FollowEffect();
    }
    // Update is called once per frame
    void Update()
    {
        if(gameOver)
            return;
        if( anim==null)
            return;
        // FollowCam in ArcherControll sets the scale to exactly 0.8 during its slow-motion shot.
        // Meanwhile the animator is frozen and the rest of Update is skipped; any other scale
        // restores animator speed 1.
        if (Time.timeScale == 0.8f)
        {
            if (anim != null)
            {
                anim.speed = 0.0f;
                return;
            }
        }
        else
        {
            if (anim != null)
            {
                if (anim.speed == 0.0f)
                    anim.speed = 1.0f;
            }
        }
      // Animals not chasing probe 10 units ahead at raycastHieght. Hitting anything other than
      // enemy or dead bodies or terrain turns them 90 degrees right, once per frame while blocked.
      if (!isNotarcher)
      {
          Debug.DrawRay(transform.position + new Vector3(0, raycastHieght, 0), transform.TransformDirection(Vector3.forward) * 10,
              Color.red);
          RaycastHit hit;
          if (Physics.Raycast(transform.position+new Vector3(0,raycastHieght,0), transform.TransformDirection(Vector3.forward), out hit, 10))
          {
              if (!hit.collider.gameObject.transform.root.gameObject.tag.Equals("enemy") && !hit.collider.gameObject.transform.root.gameObject.tag.Equals("dead") && !hit.collider.gameObject.tag.Equals("tarrain"))
              {
                  transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y + 90, transform.localEulerAngles.z);
              }
          }
      }
      
      var playerDist = (player.transform.position - transform.position).magnitude;

        // Within 15 units an idle animal starts its run. Within 5 units a chasing animal plays
        // ActionA 3 once, because nothing in this class clears attack.
        if (playerDist <= 15.0f)
        {
            if (!isRun)
            {
                StartRun();
            }
        }
        if (playerDist <= 5.0f)
        {
            if (isNotarcher && !attack)
            {
                attack = true;
                anim.SetInteger("ActionA", 3);
            }
        }

        // While airborne, gravity jumps from the 40 set in Start to 700, and nothing here lowers
        // it again.
        if (!_controller.isGrounded)
        {
            gravity = 700f;
        }
       if (isMissionVal)
       {
           if (!ishit)
           {
               Move(player.transform);
           }
       }
    }
   void Move(Transform target)
    {
        // Moves along the current facing each frame. With speed 5.5, gravity 40 and a 0.02 s
        // frame, the step is 0.11 forward and 0.016 down.
        moveDirection = transform.forward;
        moveDirection *= speed;
        moveDirection.y -= gravity * Time.deltaTime;
        _controller.Move(moveDirection * Time.deltaTime);

        if (isNotarcher)
        {
            isArcherdie = controle.Stopanimation;

            // Damps yaw toward the target, then LookAt points the animal straight at it, pitch
            // included.
            Vector3 lookPos = Quaternion.LookRotation(target.position - transform.position).eulerAngles;
            Vector3 currRot = transform.rotation.eulerAngles;
            transform.rotation = Quaternion.Euler(
                currRot.x,
                Mathf.SmoothDampAngle(currRot.y, lookPos.y, ref velocity, minTime, maxRotSpeed),
                currRot.z);
            transform.LookAt(target);
            // Once the controller reports Stopanimation, the animal goes idle and gameOver ends
            // its updates.
            if (isArcherdie)
            {
                anim.SetInteger("ActionA", 0);
                gameOver = true;
            }
        }
    }
   /// <summary>
   /// Snapshots the Animal_AI of each object tagged enemy; entries without one stay null, and
   /// EnemyRunFunc skips them. The arrow has already tagged the struck animal's root dead, so the
   /// animal leaves itself out.
   /// </summary>
   public void EnemynotmoveArray()
   {
       GameObject[] enemies = GameObject.FindGameObjectsWithTag("enemy");
       Enemynotmove = new Animal_AI[enemies.Length];
       for (int i = 0; i < enemies.Length; i++)
       {
           if (enemies[i].GetComponent<Animal_AI>() != null)
           {
               Enemynotmove[i] = enemies[i].GetComponent<Animal_AI>();
           }
       }
   }
   /// <summary>
   /// Needs the array filled by EnemynotmoveArray first; each entry then decides by distance
   /// whether to run.
   /// </summary>
   public void EnemyRunFunc()
   {
       for (int i = 0; i < Enemynotmove.Length; i++)
       {
           if (Enemynotmove[i] != null)
           Enemynotmove[i].SenddeathPosition(gameObject.transform.position);

       }
   }
    /// <summary>
    /// Mission values of 20 or more make the run a chase. Lower values arm DeathIdlemove once per
    /// run through run_Stop. Either way the run animation starts, movement resumes and speed
    /// becomes 5.5.
    /// </summary>
    void StartRun()
    {
        if (missionVal >= 20)
        {
            isNotarcher = true;

        }
        else
        {
            if (!run_Stop)
            {
                run_Stop = true;
                StartCoroutine(DeathIdlemove());
            }

        }
        anim.SetInteger("ActionA", 2);
        isRun = true;
        isMissionVal = true;
       
        
        speed = 5.5f;
    }
    /// <summary>
    /// Dead or already running animals ignore the alert. Example: with radius 13, a death 10 units
    /// away starts a run, but one 14 units away does not.
    /// </summary>
    public void SenddeathPosition(Vector3 posi)
    {
        if (!gameOver)
        {
            if (!isRun)
            {
                distancePosi = (posi - gameObject.transform.position).magnitude;
                if (distancePosi <= dist)
                    StartRun();
            }
        }
    }
    /// <summary>
    /// The gameOver guard lets the death sequence run only once, though the arrow calls it twice.
    /// The alert to other enemies goes out only after the snapshot is taken.
    /// </summary>
    public void ArrowHit()
    {
        if (!gameOver)
        {

            gameOver = true;
            source.Stop();
            if (SoundVal == 0 && !source.isPlaying)
            {
                // The ambient clip was just stopped, so this plays whenever sound is on, at volume
                // 0.2.
                source.PlayOneShot(DieSound, 0.2F);
            }
            Destroy(_controller);
            Destroy(anim);
            EnemynotmoveArray();
            RagDollREnable();
            StartCoroutine(DestroyObject());

            EnemyRunFunc();
        }
    }
    IEnumerator DestroyObject()
    {
        yield return new WaitForSeconds(8.0f);
        Destroy(this.gameObject);
    }
    void RagDollDisable()
    {
        Collider[] colliders = this.gameObject.GetComponentsInChildren<Collider>();

        foreach (Collider col in colliders)
        {
            if (col != null)
            {
                col.isTrigger = true;
            }
        }
    }
    void RagDollEnable()
    {
        Collider[] colliders = this.gameObject.GetComponentsInChildren<Collider>();

        foreach (Collider col in colliders)
        {
            if (col != null)
            {
                col.isTrigger = false;
            }
        }
    }
    void RagDollREnable()
    {
        Rigidbody[] ragDollBodies = this.gameObject.GetComponentsInChildren<Rigidbody>();

        foreach (Rigidbody rag in ragDollBodies)
        {
            rag.isKinematic = false;
        }
    }
    /// <summary>
    /// Used for arrows striking from 4 units or more. ishit stops movement, speed drops to 0.1 and
    /// the animator freezes while the arrow flies in.
    /// </summary>
    public void slow()
    {
        Debug.Log(transform.localEulerAngles.y);
        ishit = true;
        if (anim != null)
        {
            speed = 0.1f;
            anim.speed = 0.0f;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        // Touching target1 deactivates the animal; target0 only records the touch in i.
        if (other.gameObject.tag == "target0")
        {
            i = 1;
        }
        if (other.gameObject.tag == "target1")
        {
            this.gameObject.SetActive(false);
        }
    }
}
