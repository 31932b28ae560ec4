using UnityEngine;

public partial class CreateTraining : MonoBehaviour
{
	// 전투기 편대 생성
	public virtual void CreateFighterForm(GameSystemTraining scriptGameSystem, EventEntity @event)
	{
		GameObject[] prefabs = { bf109, bf109_boss, fw190d, fw190d_boss, ta152, ta152_boss, me262, me262_boss, bf110g, bf110g_boss };
		fighterForms[@event.FormID] = FighterFormBuilder.Create(fighterform, prefabs, @event);
		FighterFormBuilder.RaiseGoals(scriptGameSystem, @event);
	}
}
