/*
 * Drives a NavMesh-guided monster that stays still until MonsterStandUp enables movement. After
 * that it walks toward whatever target is set, turning the agent's desired velocity into turn and
 * forward values for the animator. Bulbs from the light dropper are collected through
 * PlaceLightInPool, and once three are in they are visited nearest first, each eaten through a
 * timed crouch coroutine. After the third eat, ResetOrWin checks the distance to lastTarget.
 * Within 18 units it starts the cutscene; otherwise it clears all state, walks back through
 * baseTarget01 and baseTarget02, and asks the dropper to reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Wordl01_SocketMonster_AI : MonoBehaviour
{
    public UnityEngine.Animator animatorObj;
    public float m_MovingTurnSpeed = 360f;
    public float m_StationaryTurnSpeed = 180f;
    public float m_AnimSpeedMultiplier = 1f;
    public Transform target;
    public Transform baseTarget01;
    public Transform baseTarget02;
    [HideInInspector]
    List<Transform> lightBulbsList = new List<Transform>();
    [HideInInspector]
    List<float> distanceList = new List<float>();
    public Transform lastTarget;
    public World01_SocketMonster_DropLight lightDropper;
    public GameObject lightToEat; public GameObject cutscene;
    Rigidbody m_Rigidbody;
    const float k_Half = 0.5f;
    float m_TurnAmount;
    float m_ForwardAmount;
    float m_CapsuleHeight;
    Vector3 m_CapsuleCenter;
    bool canMove;
    bool isResetting;
    float dist01;
    float dist02;
    float dist03;
    int numOfTargets;


    public NavMeshAgent agent { get; private set; }
    public ThirdPersonCharacter character { get; private set; }

    private void Start()
    {
        agent = GetComponentInChildren<NavMeshAgent>();
        // The agent only plans the path and moves the position; facing comes from the Rotate call
        // that Move makes.
        agent.updateRotation = false;
        agent.updatePosition = true;
        canMove = false;
        isResetting = false;

        dist01 = 0;
        dist02 = 0;
        dist03 = 0;
        numOfTargets = 0;
        m_Rigidbody = GetComponent<Rigidbody>();
        // Rotation is frozen so physics can't tip or spin the body; turning is done through
        // transform.Rotate instead.
        m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
    }
    private void Update()
    {
        if (canMove)
        {
            if (target != null)
            {
                // The destination is set again every frame, so a target that moves is still
                // followed.
                agent.SetDestination(target.position);
                Move(agent.desiredVelocity);

                if (PathComplete())
                {
                    // Reaching baseTarget02 ends the walk back, and the stopping distance returns
                    // to the value used for bulbs.
                    if (target == baseTarget02)
                    {
                        target = null;
                        agent.stoppingDistance = 4.7f;
                    }
                    else if (target == baseTarget01)
                    {
                        target = null;
                        // baseTarget01 is only a waypoint; the walk back continues to baseTarget02
                        // with the same close stopping distance.
                        target = baseTarget02;
                        agent.stoppingDistance = 1.2f;
                    }
                    else
                    {
                        // Any other target is a bulb. EatLightbulb hides it before target is
                        // cleared here.
                        EatLightbulb();
                        target = null;
                    }
                }
            }
            else
            {
                Move(Vector3.zero);
            }

            // isResetting makes this fire once per round. numOfTargets reaches 3 only after the
            // third eat has finished.
            if (!isResetting && numOfTargets == 3)
            {
                isResetting = true;
                StartCoroutine("ResetOrWin");
            }
        }
    }
    public void SetTarget(Transform target)
    {
        this.target = target;
    }
    public void Move(Vector3 move)
    {
        // Only vectors longer than 1 are shortened, so a slow agent gives a smaller forward amount
        // and a slower blend.
        if (move.magnitude > 1f)
            move.Normalize();
        move = transform.InverseTransformDirection(move);
        move = Vector3.ProjectOnPlane(move, Vector3.up);
        // Angle in radians from local forward. For example, a local move of (1, 0, 0) gives π/2, a
        // hard right turn.
        m_TurnAmount = Mathf.Atan2(move.x, move.z);
        m_ForwardAmount = move.z;

        ApplyExtraTurnRotation();

        // send input and other state parameters to the animator
        UpdateAnimator(move);
    }
    void UpdateAnimator(Vector3 move)
    {
        // update the animator parameters

        animatorObj.SetFloat("Forward", m_ForwardAmount, 0.1f, Time.deltaTime);
        animatorObj.SetBool("OnGround", true);

        // O eats the bulb being walked to at once, as reaching it would.
        if (Input.GetKeyUp(KeyCode.O) && lightBulbsList.Contains(target))
        {
            EatLightbulb();
            target = null;
        }

        // the anim speed multiplier allows the overall speed of walking/running to be tweaked in the inspector,
        // which affects the movement speed because of the root motion.
        if (move.magnitude > 0)
            animatorObj.speed = m_AnimSpeedMultiplier;
    }
    void ApplyExtraTurnRotation()
    {
        // help the character turn faster (this is in addition to root rotation in the animation)
        float turnSpeed = Mathf.Lerp(m_StationaryTurnSpeed, m_MovingTurnSpeed, m_ForwardAmount);
        // Turn speed goes from m_StationaryTurnSpeed at forward 0 to m_MovingTurnSpeed at forward
        // 1. With the defaults, a forward amount of 0.5 gives 270.
        transform.Rotate(0, m_TurnAmount * turnSpeed * Time.deltaTime, 0);
    }
    public void PlaceLightInPool(Transform trans)
    {
        lightBulbsList.Add(trans);
        // The route is planned only when exactly the third bulb arrives.
        if (lightBulbsList.Count == 3)
            CheckDistance();
    }
    void CheckDistance()
    {
        // Distances are measured once, from where the monster stands at that moment. They are not
        // measured again as it walks.
        dist01 = Vector3.Distance(this.gameObject.transform.position, lightBulbsList[0].position);
        dist02 = Vector3.Distance(this.gameObject.transform.position, lightBulbsList[1].position);
        dist03 = Vector3.Distance(this.gameObject.transform.position, lightBulbsList[2].position);

        distanceList.Add(dist01);
        distanceList.Add(dist02);
        distanceList.Add(dist03);

        // Sorted ascending, so SetDistanceTarget can take the nearest remaining distance from the
        // front.
        distanceList.Sort();
        SetDistanceTarget();
    }
    void SetDistanceTarget()
    {
        agent.stoppingDistance = 4.7f;
        // Matches the front distance back to its bulb and removes it. Example: dist01 8, dist02 3
        // and dist03 5 sort to [3, 5, 8], so the bulbs are visited in index order 1, 2, 0.
        if (distanceList[0] == dist01)
        {
            target = lightBulbsList[0];
            distanceList.RemoveAt(0);
        }
        else if (distanceList[0] == dist02)
        {
            target = lightBulbsList[1];
            distanceList.RemoveAt(0);
        }
        else if (distanceList[0] == dist03)
        {
            target = lightBulbsList[2];
            distanceList.RemoveAt(0);
        }
    }
    public void EatLightbulb()
    {
        StartCoroutine("SetEatLightbulb");
    }
    IEnumerator SetEatLightbulb()
    {
        // StartCoroutine runs this body up to its first yield at once. So target is still the
        // reached bulb here, even though the caller sets it to null right afterwards.
        if (numOfTargets < 3)
        {
            target.gameObject.SetActive(false);
            lightToEat.SetActive(true);
        }
        animatorObj.SetBool("GoToCrouch", true);
        // The crouch wait and the recovery wait make each eat take about 14.2 seconds before the
        // next bulb is chosen.
        yield return new WaitForSeconds(7.167f);

        animatorObj.SetBool("GoToCrouch", false);
        yield return new WaitForSeconds(7);
        lightToEat.SetActive(false);
        numOfTargets++;
        // After the third eat no new target is set; Update then sees numOfTargets at 3 and starts
        // ResetOrWin.
        if (numOfTargets < 3)
            SetDistanceTarget();
    }
    public void MonsterStandUp()
    {
        StartCoroutine("SetStandUp");
    }
    IEnumerator SetStandUp()
    {
        // Stand-up is driven through a float parameter, set half-way first and fully after 0.625
        // seconds. Only then does Update start moving the monster.
        animatorObj.SetFloat("StandUp", 0.5f);
        yield return new WaitForSeconds(0.625f);
        animatorObj.SetFloat("StandUp", 1);
        canMove = true;
    }
    protected bool PathComplete()
    {
        // The path counts as complete when the agent is within the stopping distance and either
        // has no path or has stopped moving.
        if (Vector3.Distance(agent.destination, agent.transform.position) <= agent.stoppingDistance)
        {
            if (!agent.hasPath || agent.velocity.sqrMagnitude == 0f)
            {
                return true;
            }
        }
        return false;
    }

    IEnumerator ResetOrWin()
    {
        yield return new WaitForSeconds(1f);
        float distance = Vector3.Distance(this.gameObject.transform.position, lastTarget.transform.position);
        // Within 18 units of lastTarget the cutscene plays; otherwise the round is reset.
        if (distance <= 18)
        {
            cutscene.SetActive(true);
        }
        else
        {
            lightBulbsList.Clear();
            distanceList.Clear();
            // Cleared before the waits. With numOfTargets back at 0, the check in Update won't
            // start this coroutine again.
            isResetting = false;

            dist01 = 0;
            dist02 = 0;
            dist03 = 0;
            numOfTargets = 0;


            yield return new WaitForSeconds(0.5f);
            // The monster walks back through baseTarget01 and then baseTarget02, while the dropper
            // resets after a further 4 seconds.
            target = baseTarget01;
            agent.stoppingDistance = 1.2f;
            yield return new WaitForSeconds(4f);
            lightDropper.ResetDropLight();
        }


    }
}
