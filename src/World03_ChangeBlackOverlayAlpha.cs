/*
 * The first time the player enters, it disables its own collider and fades blackSprite's alpha to
 * fadeTo over fadeIn seconds. It can also schedule two follow-ups with Invoke. When the fade ends,
 * each entry of objects is set active or inactive from the matching objectsState entry. After
 * sendMessageAfter seconds, messageToSend is sent to sendMessageTo.
 */
using UnityEngine;
using DG.Tweening;

public class World03_ChangeBlackOverlayAlpha : MonoBehaviour
{
    public SpriteRenderer blackSprite;

    [Header("Switch Objects")]
    public bool switchObject;
    public GameObject[] objects;
    public bool[] objectsState;

    [Header("Send Message")]
    public bool sendMessage;
    public float sendMessageAfter;
    public GameObject sendMessageTo;
    public string messageToSend;

    public float fadeIn = 1.5f;
    public float fadeTo = 1f;

    void Start()
    {
        
    }
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            gameObject.GetComponent<Collider>().enabled = false;
            blackSprite.DOFade(fadeTo, fadeIn);
            if (switchObject)
            {
                Invoke("SwitchOtherObj", fadeIn);
            }
            if (sendMessage)
            {
                Invoke("SendMessage", sendMessageAfter);
            }
        }
    }
    void SwitchOtherObj()
    {
        // objectsState must be at least as long as objects, because it is indexed in step with it.
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(objectsState[i]);
        }
    }
    /// <summary>
    /// Invoke finds this method by name, so renaming it breaks the scheduled call.
    /// </summary>
    void SendMessage()
    {
        sendMessageTo.SendMessage(messageToSend);
    }
}
