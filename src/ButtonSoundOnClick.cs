/*
 * Plays the assigned clip once each time a pointer presses this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class ButtonSoundOnClick : MonoBehaviour, IPointerDownHandler {
    public AudioClip click;

    private AudioSource source;
    // Use this for initialization
    void Start()
    {
         source = this.gameObject.AddComponent<AudioSource>();
         source.clip = click ;
         source.loop = false;

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Needs Start to have created the source first.
        source.Play();
    }
}
