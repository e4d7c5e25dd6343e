/*
 * Shows a speech bubble with an appear clip, then on continue hides it with the matching disappear
 * clip and runs a callback. Talk stores the clip index and callback that Off and OnContinue later
 * use, and closeTalk records whether the bubble was last opened or closed.
 */
using System;
using TMPro;
using UnityEngine;

public class CharacterTalk : MonoBehaviour
{
  [SerializeField] Animator anim;
  [SerializeField] TextMeshPro describeText;

  public bool closeTalk { get; set; }

  int index;

  Action onContinue;

  public void Talk(string describe, Action onContinue ,int index = 0)
  {
      this.index = index;
      gameObject.SetActive(false);
      gameObject.SetActive(true);
      string animationName = "";
      if (this.index == 0)
      {
          animationName = "apear";
      }
      else if (this.index == 1)
      {
          animationName = "apear1";
      }
      else if (this.index == 2)
      {
          animationName = "apear2";
      }
      anim.Play(animationName);

      describeText.text = describe;
      this.onContinue = onContinue;
      closeTalk = false;
  }

  public void OnContinue()
  {
      // Off runs before the callback, so a callback that opens the next talk, as nested talks do,
      // is not closed again.
      Off();
      if (onContinue != null)
      {
          onContinue();
      }
  }

  public void Off()
  {
      if (gameObject.activeSelf)
      {
         string animationName = "";
         if (index == 0)
         {
             animationName = "disapear";
         }
         else if (index == 1)
         {
             animationName = "disapear1";
         }
         else if (index == 2)
         {
             animationName = "disapear2";
         }
         anim.Play(animationName);
      } 
      closeTalk = true;
  }
}
