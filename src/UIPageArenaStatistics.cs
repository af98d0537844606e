/*
 * Declares a page type that adds nothing to UIPage.
 */
using UnityEngine;

public class UIPageArenaStatistics : UIPage
{

}
