/*
 * Tracks an enemy's hit points, widens a life-bar object on each hit, and handles death.
 * ApplyDamage lowers hitPoints and grows the bar. When hitPoints reach zero it sets damaged, which
 * blocks any later damage, and calls DeadDamaged. DeadDamaged removes the collider and attack
 * component, stops the NavMeshAgent and starts the death animation, then hideShark deactivates the
 * object five seconds later.
 */
using UnityEngine;

public class Damage : MonoBehaviour
{
    public AudioClip damageShot;
    private Transform myTransform;
    private Rigidbody thisRigidBody;
    public bool damaged = false;
    public Animator animatorController;
    public GameObject lifeBar;
    private float hitrate;
    private FPSPlayer fps;
    public GameObject playerGun;
    private float numberOfBulletShoots;
    public UnityEngine.NavMeshAgent Agent;
    public float hitPoints = 100f;
    public float initialHitPoints = 100f;
    public float damageMultiplier = 1f;
    public float damageForce = 2.75f;
    public bool FirstCalculationFlag = true;

    /// <summary>
    /// Runs on every enable, so initialHitPoints takes whatever hitPoints holds at that moment; the
    /// Agent found here is needed by DeadDamaged.
    /// </summary>
    void OnEnable()
    {
        initialHitPoints = hitPoints;
        myTransform = transform;
        thisRigidBody = myTransform.GetComponent<Rigidbody>();
        fps = FindObjectOfType<FPSPlayer>();
        Agent = GetComponent<UnityEngine.NavMeshAgent>();
    }

    public void ApplyDamage(float damage)
    {
        if(!damaged)
        {
            Debug.Log(" Damaging ");
            // The bar step is fixed on the first hit only: with 100 hit points and a first hit of
            // 25, four shots are expected, so every hit adds 1.5 / 4 = 0.375 to the bar's x scale
            // whatever later hits deal.
            if(FirstCalculationFlag)
            {
                FirstCalculationFlag = false;
                numberOfBulletShoots = hitPoints/ damage;
                hitrate = 1.5f/ numberOfBulletShoots;
            }
            hitPoints -= damage * damageMultiplier;
            // A step that would push the x scale past 1.55 sets it to exactly 1.55 instead.
            if (lifeBar.transform.localScale.x + hitrate > 1.55f)
            {
                lifeBar.transform.localScale = new Vector3(1.55f, lifeBar.transform.localScale.y, lifeBar.transform.localScale.z);
            }
            else
            {
                lifeBar.transform.localScale = new Vector3(lifeBar.transform.localScale.x + hitrate, lifeBar.transform.localScale.y, lifeBar.transform.localScale.z);
            }
            // Death comes once hit points reach zero.
            if (hitPoints <= 0)
            {
                damaged = true;
                DeadDamaged();
                PlayAudioAtPos.PlayClipAt(damageShot, myTransform.position, 0.6f, 0f, 1f, 1f, 500.0f);
            }
        }
    }

    public void DeadDamaged()
    {
        Destroy(GetComponent<BoxCollider>());
        if (GetComponent<SharkAttack>() != null)
        {
            GetComponent<SharkAttack>().enabled = false;
            Destroy(GetComponent<SharkAttack>());
        }
        Debug.Log("Dead Dead Dead");
        Agent.Stop();
        animatorController.SetBool("isDead", true);
        Invoke("hideShark", 5.0f);
    }

    void hideShark()
    {
        Debug.Log("hide shark");
        gameObject.SetActive(false);
    }
    void OnCollisionEnter(Collision hit)
    {
    }
}
