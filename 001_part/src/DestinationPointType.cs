/*
 * Two destination kinds, stored as the explicit values 0 and 1.
 */
using System;

[Serializable]
public enum DestinationPointType
{
	ObjectiveTypeDirtLoad = 0,
	ObjectiveTypeDirtUnload = 1
}
