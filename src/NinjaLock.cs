/*
 * Adds nothing to LvlLock and only gives the inherited lock behaviour its own component type.
 */
using UnityEngine;

public class NinjaLock : LvlLock {
}
