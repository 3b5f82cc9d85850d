/*
 * Flies an arrow that spins and moves forward at 10 units per second until hitp hands it a raycast
 * hit; the arrow destroys itself after eight seconds. An enemy hit retags that enemy dead and
 * kills it through Hit_Enemy: at once when nearer than 4 units, otherwise after slowing it,
 * starting the follow camera and flying in. Any other hit makes the arrow fly to the point and
 * push a rigidbody there. Kills are reported to GameControllerAnimal.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {

    bool colided = false;
public LayerMask myLayerMask;
public GameObject post;
float time      = 8.0f;

public TrailRenderer line;
float native_width  = 1280.0f;
float native_height = 800.0f;
Animal_AI zombieScr;
Animal_AI animalScr;
GameObject arrow_parent;
Vector3 point_des;
bool flyingToAnimal;
int hitEnemy;
public GameControllerAnimal cntrol;
public GameObject BloodParticle;
RaycastHit hit;
bool enemy_;
bool target_;
public bool spwanp=false;
bool ischild=false;
int i = 0;
int j = 0;
	Transform closest;
    Transform arm1;
	Transform leg1;
	Transform chest1;
	Transform head1;

	public int Zombiespoint;
	public GameObject ParticalHead;
    public string AIName;
	void Start () {
		cntrol = GameObject.FindWithTag("Controller").GetComponent<GameControllerAnimal>();
		line = gameObject.GetComponent<TrailRenderer>();
		cntrol.CamStart();
	}

    /// <summary>
    /// Roots tagged dead are ignored, so the arrow keeps flying past animals already struck.
    /// Tagging the root dead at once stops later arrows from claiming the same animal, and spwanp
    /// arms the one-time setup in Hit_Enemy.
    /// </summary>
    public void hitp(RaycastHit hit1)
    {
        if (hit1.collider.gameObject.transform.root.gameObject.tag.Equals("dead"))
        {
            return;
        }
        if (hit1.collider.gameObject.transform.root.gameObject.tag.Equals("enemy"))
        {
            AIName = hit1.collider.gameObject.transform.root.gameObject.name;
            hit = hit1;

            enemy_ = true;
            hit.collider.gameObject.transform.root.gameObject.tag = "dead";
            spwanp = true;
        }
        else
        {
            hit = hit1;
            colided = true;
        }
    }
	void Update ()
	{
		// The eight-second lifetime keeps counting after the arrow lodges, so a stuck arrow is
		// removed too.
		if(time > 0.0f){
			time -= Time.deltaTime;
		}
		else{
			Destroy(gameObject);
		}
        // Rolls 15 degrees per frame until the arrow is parented into a body.
        if (!ischild)
		transform.Rotate(0.0f,0.0f,15.0f);

        if (enemy_)
        {
            Hit_Enemy();
        }
        else
        {
            if (!colided)
            {
                gameObject.transform.position += gameObject.transform.TransformDirection(Vector3.forward) * Time.deltaTime * 10;

			}
			else
			{
				// Closes on the point at 25.5 units per second. target_ makes the impact happen
				// once: blood one unit below the point and a push of 8000 along the arrow, only
				// for bodies with a Rigidbody.
				if(!target_){
					if(Vector3.Distance(gameObject.transform.position, hit.point) > 0.1f)
					{
						gameObject.transform.position = Vector3.MoveTowards(transform.position, hit.point, Time.deltaTime*25.50f);
					}
					else{

                        target_ = true;

                        if (hit.collider.gameObject.GetComponent<Rigidbody>())
                        {
                            Instantiate(BloodParticle, new Vector3(hit.point.x, hit.point.y - 1, hit.point.z), Quaternion.identity);
                            Vector3 forward = transform.TransformDirection(Vector3.forward);
                            hit.rigidbody.AddForceAtPosition(forward * 8000, hit.point);

                        }
					}
				}
			}
        }
    }

    void Hit_Enemy()
    {
        // distance is the raycast hit distance. Example: at 3 units the animal dies this frame; at
        // 12 it is slowed, and the arrow flies to the point at 14 units per second before the
        // kill.
        if (spwanp) //executes only once 
        {
            spwanp = false;
            float distance =hit.distance;
            GameObject enemy = hit.collider.gameObject.transform.root.gameObject;
            
            point_des = hit.point;
            colided = true;
            flyingToAnimal =true;

            animalScr = enemy.GetComponent<Animal_AI>();

            if (distance >= 4.0f)// range dsitance
            {
                animalScr.slow();
                animalScr.FollowEffect();
            }
            else
            {
                cntrol.hitAiName(AIName);
                flyingToAnimal = false;
                transform.position = point_des;
                // Parenting to the hit collider carries the arrow with the limb as the ragdoll
                // falls. SendMessageUpwards reaches Animal_AI on the root, so the direct ArrowHit
                // call after it finds gameOver set and does nothing.
                gameObject.transform.parent = hit.collider.gameObject.transform;
                hit.collider.gameObject.SendMessageUpwards("RagDollREnable", SendMessageOptions.DontRequireReceiver);
                hit.collider.gameObject.SendMessageUpwards("ArrowHit", SendMessageOptions.DontRequireReceiver);

                animalScr.ArrowHit();
                Vector3 forward = transform.TransformDirection(Vector3.forward);

                // hit.rigidbody must exist here; the force of 8000 at the hit point throws the
                // released limb.
                hit.rigidbody.AddForceAtPosition(forward*8000, hit.point);
                Instantiate(BloodParticle, new Vector3(point_des.x, point_des.y - 1, point_des.z), Quaternion.identity);
                ischild = true;
                cntrol.countEnemeyDie();
            }
        }
        if (flyingToAnimal)
        {
            if (Vector3.Distance(gameObject.transform.position, point_des) > 0.1f)
            {
                gameObject.transform.position = Vector3.MoveTowards(transform.position, point_des, Time.deltaTime * 14f);
            }
            else
            {
                // The delayed kill reports the name and triggers Camhit, then applies the same
                // ragdoll, parenting and force steps as the near case.
                cntrol.hitAiName(AIName);
                cntrol.Camhit();
                flyingToAnimal = false;
                Instantiate(BloodParticle, new Vector3(point_des.x, point_des.y-1, point_des.z), Quaternion.identity);

                ischild = true;
                hit.collider.gameObject.SendMessageUpwards("RagDollREnable", SendMessageOptions.DontRequireReceiver);
                hit.collider.gameObject.SendMessageUpwards("ArrowHit", SendMessageOptions.DontRequireReceiver);
                gameObject.transform.parent = hit.collider.gameObject.transform;
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                hit.rigidbody.AddForceAtPosition(forward *8000, hit.point);
                animalScr.ArrowHit();
            }
        }

    }

}
