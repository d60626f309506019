/*
 * Drives a two-layer health bar. SetData places the bar and clamps the target rate to the range 0
 * to 1, and each LateUpdate moves both sliders toward that rate. The blood slider drops at once
 * and refills gradually, while the intermediate slider jumps up at once and drains gradually, so a
 * loss of health leaves a trailing band.
 */
using UnityEngine;

public class HPbar__Intreface_0 : MonoBehaviour {
  [SerializeField]	private UISlider Blood_Slider;
  [SerializeField]	private UISlider Intermmediate_Slider;

  [SerializeField]	private float sliderSpeed = 1;
  private float HP_rate = 1;
  
  private Camera myCamera;
  
  void Awake() {
    // CharacterControl must already have awoken here; otherwise characterControl is null and this
    // line throws.
    myCamera = CharacterControl.characterControl.InterfaceCamera;
  }
  
  
  public void SetData( float _x, float _y, float rate ) {
    transform.localPosition = new Vector3(_x, _y, 0);
    HP_rate = rate;
    if(HP_rate>1) { 
      HP_rate = 1; 
    }
    if(HP_rate<0) { 
      HP_rate = 0; 
    }
  }
  
  
  void LateUpdate() {
    adjust_IntermmediateSlider();
    adjust_BloodSlider();
  }
  
  void adjust_BloodSlider() {
    if( HP_rate > Blood_Slider.value ) {
      // At sliderSpeed 1, refilling from 0.5 to a rate of 1 takes about half a second.
      Blood_Slider.value += Time.deltaTime * sliderSpeed;
    }
    if( HP_rate < Blood_Slider.value ) {
      Blood_Slider.value = HP_rate;
    }
  }
  
  void adjust_IntermmediateSlider() {
    if( HP_rate < Intermmediate_Slider.value ) {
      Intermmediate_Slider.value -= Time.deltaTime * sliderSpeed;
    }
    if( HP_rate > Intermmediate_Slider.value ) {
      Intermmediate_Slider.value = HP_rate;
    }
  }
}
