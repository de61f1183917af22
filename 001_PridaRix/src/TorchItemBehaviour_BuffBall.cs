/*
 * Adds nothing to the base item behaviour and keeps all inherited drop, pickup and use handling.
 */
using UnityEngine;
using TorchItemDef;

public class TorchItemBehaviour_BuffBall : TorchItemBehaviour 
{
}
