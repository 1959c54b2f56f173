/*
 * Location-awareness modes: truncated, disabled or normal, with no other members.
 */
using UnityEngine;

public enum MoPubLocationAwareness {
	TRUNCATED,
	DISABLED,
	NORMAL
}
