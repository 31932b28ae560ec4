/*
 * Spawns the fighter form of a type 1 training event and adds its fighters to the
 * GameSystemTraining goal fields, which are handed to FighterFormBuilder.RaiseGoals by ref so they
 * are updated in place.
 */
using UnityEngine;

public partial class CreateTraining : MonoBehaviour
{
	// 전투기 편대 생성
	public virtual void CreateFighterForm(GameSystemTraining scriptGameSystem, EventEntity @event)
	{
		// The event's fighter code minus one picks the prefab: code 5 is ta152 at index 4, and
		// code 9 is bf110g at index 8.
		GameObject[] prefabs = { bf109, bf109_boss, fw190d, fw190d_boss, ta152, ta152_boss, me262, me262_boss, bf110g, bf110g_boss };
		// The built form is stored under the event's FormID.
		fighterForms[@event.FormID] = FighterFormBuilder.Create(fighterform, prefabs, @event);
		// 목표수 증가
		FighterFormBuilder.RaiseGoals(@event, ref scriptGameSystem.totalGoal, ref scriptGameSystem.isFinalMode,
			ref scriptGameSystem.goalBF109G_NORMAL, ref scriptGameSystem.goalBF109G_BOSS, ref scriptGameSystem.goalFW190D_NORMAL,
			ref scriptGameSystem.goalFW190D_BOSS, ref scriptGameSystem.goalTA152_NORMAL, ref scriptGameSystem.goalTA152_BOSS,
			ref scriptGameSystem.goalME262E_NORAML, ref scriptGameSystem.goalME262E_BOSS, ref scriptGameSystem.goalBF110G_NORMAL,
			ref scriptGameSystem.goalBF110G_BOSS);
	}
}
