/*
 * Declares eight serializable states: waiting, chase, three attack and three run variants.
 */
using System;

[Serializable]
public enum FlightFormStatus
{
	waiting,
	chase,
	attackA,
	attackB,
	attackC,
	runA,
	runB,
	runC,
}
