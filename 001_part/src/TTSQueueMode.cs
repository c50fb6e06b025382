/*
 * Declares a two-value queue mode enum: Flush is 0, Add is 1.
 */
using System.Security.Cryptography; 
using UnityEngine; 
using scm = System.ComponentModel; 
using scg = System.Collections.Generic; 
using scc = System.Collections;
using sc = System; 


public enum TTSQueueMode
{
	Flush, 
	Add
}
