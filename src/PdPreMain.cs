/*
 * Empty procedure state that inherits all its behaviour from MyProcedure.
 */
using GameFramework.Fsm;
using GameFramework.Procedure;
using QFramework;
using QFramework.Example;
using UnityEngine;
using UnityEngine.UI;

public class PdPreMain : MyProcedure
{
}
