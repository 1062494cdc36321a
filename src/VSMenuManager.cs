/*
 * An empty subclass that adds nothing to MenuManager's behavior.
 */
using UnityEngine;

public class VSMenuManager : MenuManager {
}
