/*
 * Shows the player's health as "current / max" text and as five bar images. The current value is
 * static, so any script can change it. Start fills it to the maximum. Each frame, Update rewrites
 * the text and hides the bars above the current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBar : MonoBehaviour
{
    public Text healthText;
    public static int healthMax = 5;
    /// <summary>
    /// Static and shared by every HealthBar instance, so a second instance's Start also resets it
    /// to healthMax.
    /// </summary>
    public static int health_Current;
    public Image healthBar1;
    public Image healthBar2;
    public Image healthBar3;
    public Image healthBar4;
    public Image healthBar5;
    private void Start(){
        health_Current = healthMax;
    }
    void Update()
    {
        healthText.text = health_Current.ToString()+" / "+healthMax.ToString();
        // For example, a value of 2 hides bars 3 to 5 and leaves 1 and 2 as they were; a value of
        // 5 or more, or below 0, matches no branch and hides nothing.
        if(health_Current == 0){
            healthBar1.gameObject.SetActive(false);
            healthBar2.gameObject.SetActive(false);
            healthBar3.gameObject.SetActive(false);
            healthBar4.gameObject.SetActive(false);
            healthBar5.gameObject.SetActive(false);
        }else if(health_Current == 1){
            healthBar2.gameObject.SetActive(false);
            healthBar3.gameObject.SetActive(false);
            healthBar4.gameObject.SetActive(false);
            healthBar5.gameObject.SetActive(false);
        }else if(health_Current == 2){
            healthBar3.gameObject.SetActive(false);
            healthBar4.gameObject.SetActive(false);
            healthBar5.gameObject.SetActive(false);
        }else if(health_Current == 3){
            healthBar4.gameObject.SetActive(false);
            healthBar5.gameObject.SetActive(false);
        }else if(health_Current == 4){
            healthBar5.gameObject.SetActive(false);
        }
    }
}
