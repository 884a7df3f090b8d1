// The result scene Levelcomplete: Checklevelstatus with its victory popup, the win statistics (Completegroup)
// and the fail statistics (Failgroup), the level hint (LCHint) and the in-app alert (InappAlert). After the
// generic fill: the names Checklevelstatus compares taps against, the child it finds by name, the per-level
// rewards, bonuses, time bonuses and skip costs, and enough objective images for every level.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildResult(string name)
	{
		Checklevelstatus status = Add("Levelcomplete", typeof(Checklevelstatus)).GetComponent<Checklevelstatus>();
		Add("LCHint", typeof(LCHint));
		InappAlert alert = Add("InappAlert", typeof(InappAlert)).GetComponent<InappAlert>();
		Alertpacks(alert);
		status.Victoryset = Plain("Victoryset", status.transform);
		status.Completegroup = Plain("Completegroup", status.transform);
		status.Failgroup = Plain("Failgroup", status.transform);
		GameObject hintset = Plain("Hint", status.transform);
		status.hintImage = Plain("hintImage", hintset.transform).GetComponent<SpriteRenderer>();
		status.hintTxt = Plain("hintTxt", hintset.transform).GetComponent<TextMesh>();
		Fill();

		// Each group holds its own buttons and texts, so a hidden group's buttons cannot be tapped.
		Under(status.Victoryset, status.Victorypopupbg, status.Gun1, status.Gun2, status.Gun3, status.Gun4, status.Gun5, status.Gun6,
			status.Levelcontinue, status.Vicortylevelbg, status.Character, status.Eliminatedimg);
		Under(status.Completegroup, status.Bg, status.Showbg, status.Pop2, status.Reward, status.Bonus, status.Continue, status.Fbshare,
			status.Fbconnectbtn, status.Killedstar, status.Durationstar, status.Accuracystar, status.Timebonusstar, status.Headshotstar,
			status.Mr1, status.Mr2, status.Patch1, status.Patch2, status.Patch3, status.Patch4, status.Patch5);
		Under(status.Completegroup, new[] { status.Completetext, status.Rewardstitle, status.Bonustitle, status.Statisticstitle, status.Killedtext,
			status.Durationtext, status.Accuracytext, status.Headshottext, status.Timebonustext, status.Assignkilledtext, status.Assigndurationtext,
			status.Assignaccuracytext, status.Assignheadshottext, status.Assigntimebonustext, status.Missiontext }.Select(t => t.gameObject).ToArray());
		Under(status.Failgroup, status.FBg, status.FShowbg, status.FCharacter, status.FContinue, status.FMr1, status.FMr2, status.FPatch1,
			status.FPatch2, status.FPatch3, status.FPatch4, status.Fskip, status.Fpendingimg, status.Fquit, status.Fbconnectbtn1, hintset);
		Under(status.Failgroup, new[] { status.FCompletetext, status.FStatisticstitle, status.FKilledtext, status.FDurationtext, status.FAccuracytext,
			status.FHeadshottext, status.FAssignkilledtext, status.FAssigndurationtext, status.FAssignaccuracytext, status.FAssignheadshottext,
			status.Assignamounttoskip, status.Fmissiontext }.Select(t => t.gameObject).ToArray());

		// Continue and shareFact stand right of the reward video icons (the quintuple one spans x 50 to 1002 px), so
		// that a tap on either does not also play the video; Completegroup moves to y 0 when shown.
		status.Continue.transform.localPosition = new Vector3(7.125f - status.Completegroup.transform.position.x, -2.125f, 0);
		status.Fbshare.transform.localPosition = new Vector3(7.125f - status.Completegroup.transform.position.x, -3.125f, 0);

		// The names the taps are compared against.
		status.Fskip.name = "Skip";
		status.Fquit.name = "Quit";
		status.Fbshare.name = "shareFact";
		status.shareTickMark.name = "tickShareBox";
		status.shareUnTickMark.name = "untickShareBox";
		status.Unlockalllevels.name = "Unlockalllevls";
		Plain("Cashtext", status.Cashbtn.transform);
		Plain("IappAlertclose", alert.transform);

		// Per level n: reward (the one its level popup shows, see MenuScene), bonus and time bonus at n - 1,
		// the skip cost at n itself.
		status.Rewardalloted = Enumerable.Range(1, 25).Select(n => 1000f + 250 * n).ToArray();
		status.Bonusalloted = Enumerable.Range(1, 25).Select(n => 100f * n).ToArray();
		status.Timebonusalloted = Enumerable.Range(1, 25).Select(n => 50f * n).ToArray();
		status.Skipcostalloted = Enumerable.Range(0, 26).Select(n => 2000f + 500 * n).ToArray();
		status.Levelobjectiveimg = Enumerable.Range(1, 25).Select(i => new Sprite { name = "Objective" + i }).ToArray();
	}

	static void Under(GameObject parent, params GameObject[] children)
	{
		foreach (GameObject child in children)
			child.transform.parent = parent.transform;
	}
}
