/*
 * Makes a NavMeshAgent chase AttackPoint and hurt the FPSPlayer in bursts. It follows while
 * FollowStartDistance is -1 or the distance is below it. Closer than AttackDistance, it subtracts
 * PlayerDamageRate from hitPoints once and blocks further attacks. CancelAttack then schedules
 * AllowAttackAgain after a random delay, which reopens attacks only while the player keeps hit
 * points, and InAttackDistance drives the animation.
 */
using UnityEngine;

public class SharkAttack : MonoBehaviour
{

	public Transform AttackPoint;
	public NavMeshAgent Agent;
	public AnimationController Controller;
	public int Attackcont ;
        public bool isFollowingTarget;
		public bool InAttackDistance ;
		public int PlayerDamageRate ;
		private GameplayScreensHandler gpsh;
		private FPSPlayer fps;
        #region Public





    public float AttackDistance = 5;

    public float AttackDelayRandomMin = 5;
    public float AttackDelayRandomMax = 10;




    public bool CanAttack = true;

    public float FollowStartDistance = -1;
    public float MyCurrentDistance = -1;
        #endregion



    // Use this for initialization
    void Start()
    {

        Agent = this.gameObject.GetComponent<NavMeshAgent>();
        Controller = this.gameObject.GetComponent<AnimationController>();
		gpsh = FindObjectOfType<GameplayScreensHandler>();
		fps = FindObjectOfType<FPSPlayer>();

    }



    void CancelAttack()
	{
		InAttackDistance= false;
		// With the defaults 5 and 10, the range is 5000 to 9999 ms, because the int overload
		// excludes the maximum. The casts drop any fractional part of both bounds.
		int RandomTimeDelay_ms = Random.Range((int)AttackDelayRandomMin * 1000, (int)AttackDelayRandomMax * 1000);

		float RandomTimeDelay_sec = (RandomTimeDelay_ms) / 1000.0f;
		Debug.Log("Will Delay For " + RandomTimeDelay_sec);


		// With the defaults, dividing by three and adding the 0.2 s before CancelAttack runs
		// spaces hits by about 1.87 to 3.53 s.
		Invoke("AllowAttackAgain", RandomTimeDelay_sec/3);


	}

	void AllowAttackAgain(){
		Attackcont++;
		if(fps.hitPoints<=0){
			 CanAttack = false;
			
		}else{
			 CanAttack = true;
		}

	}
    
    // Update is called once per frame
    void Update()
    {
        #region Follow Check


        float distance = -1;
        // AttackPoint must be set, since its position is read here.
        MyCurrentDistance = distance = Vector3.Distance(transform.position, AttackPoint.position);

        if (AttackPoint != null)
        {
            // The default -1 means follow at any range.
            if (FollowStartDistance == -1 || distance < FollowStartDistance)
            {

                isFollowingTarget = true;
                Agent.gameObject.SetActive(true);

                // Set Target as the Player to Follow
                Agent.destination =AttackPoint.transform.position;
				
						

                Agent.Resume();
				

            }
            else
            {
                isFollowingTarget = false;

                Agent.Stop();

				Debug.Log("Stoping Agent");


            }
        


        }
        #endregion


        #region AttackCheck
        if (CanAttack)
        {
            if (isFollowingTarget)
            {
                // Check if within Attack Distance


                if (distance < AttackDistance)
                {
					Invoke("CancelAttack",.2f);
											Debug.Log("In Attack Distance");


											Debug.Log("attack cont"+Attackcont);
											// Damage lands only once per attack because CanAttack
											// is cleared below in the same frame.
											fps.hitPoints = fps.hitPoints - PlayerDamageRate;
											if(fps.hitPoints<=0){
												
												
													CanAttack = false;
													
													
													
													Debug.Log("game failed");
												
												
												
											}

											InAttackDistance = true;
											CanAttack = false;





		
                }
                else
                {
                    InAttackDistance = false;
                }

            }
			else
			{
				InAttackDistance = false;
			}
        }
        #endregion

		// InAttackDistance stays true from a hit until CancelAttack clears it about 0.2 s later,
		// since the attack check is skipped while CanAttack is false.
		Controller.SetisAttacking(InAttackDistance);





    }
	
}
