/*
 * Reads the Horizontal and Vertical axes from CFInput each physics step. Each frame it sets the
 * Rigidbody velocity from the Animator's root motion scaled by m_Speed, sends forward and turn
 * values to the Animator, and rotates the body when horizontal input is strong.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class PlayerController : MonoBehaviour
{

    private float m_Horizontal;
    private float m_Vertical;

    private Rigidbody m_Rigidbody;
    private Animator m_Animator;

    private Vector3 m_Velocity;

    public float m_Speed ;   // public speed, so it can be changed according to user device.

    private float m_TurnAmount;
    private float m_ForwardAmount;

    // Use this for initialization
    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Animator = GetComponent<Animator>();
        
    }

    void FixedUpdate()
    {
        m_Horizontal = CFInput.GetAxis("Horizontal");
        m_Vertical = CFInput.GetAxis("Vertical");
    }

    void Update()
    {
        m_Velocity = m_Vertical * Vector3.forward + m_Horizontal * Vector3.right;

        if(m_Velocity.magnitude > 1)
        {
            m_Velocity.Normalize();
        }

        // Dividing the root-motion displacement by frame time gives a speed; with a deltaTime of
        // zero this produces NaN or infinity, which the check below rejects.
        Vector3 velocity = (m_Animator.deltaPosition * m_Speed) / Time.deltaTime;
        m_TurnAmount = Mathf.Atan2(m_Velocity.x, m_Velocity.z);
        m_ForwardAmount = m_Velocity.z;

        // Keeps the physics vertical speed, so gravity still acts on the body.
        velocity.y = m_Rigidbody.velocity.y;

       
        if (!float.IsNaN(velocity.x) && !float.IsInfinity(velocity.x) && !float.IsNaN(velocity.y)
            && !float.IsInfinity(velocity.y) && !float.IsNaN(velocity.z) && !float.IsInfinity(velocity.z)) 
        {
            m_Rigidbody.velocity = velocity; 
        }

        UpdateAnimator();

        ApplyExtraTurnRotation();
        
    }

    private void ApplyExtraTurnRotation()
    {
        // Only input beyond ±0.5 turns the body, at 45 degrees per second.
        if (m_Horizontal > 0.5f && m_Horizontal <= 1)
        {
            m_Animator.SetFloat("Horizontal", m_TurnAmount);
            transform.Rotate(0, 45 * Time.deltaTime, 0);
        }
        else if (m_Horizontal >= -1 && m_Horizontal <= -0.5f)
        {
            m_Animator.SetFloat("Horizontal", m_TurnAmount);
            transform.Rotate(0, -45 * Time.deltaTime, 0);
        }
        else
            m_Animator.SetFloat("Horizontal", 0.0f);

    }

    private void UpdateAnimator()
    {
        m_Animator.SetFloat("Vertical", m_ForwardAmount);
    }


}
