/*
 * Declares an EnemyAI subtype that adds no members of its own.
 */
using UnityEngine;

public class BlablaAI : EnemyAI
{
}
