using UnityEngine;

public class PetController : MonoBehaviour
{
    Animator m_Animator;
    
    // Start is called before the first frame update
    void Start()
    {
        m_Animator = GetComponent<Animator>();
    }

    /// <summary>
    /// The Animator needs an "eating" trigger parameter, and Start must have run.
    /// </summary>
    public void Eating(){
        m_Animator.SetTrigger("eating");
    }
}
