using UnityEngine;
using Xunit;

public class LevelTests : World {

	static gamecontroller Game => Find<gamecontroller>();

	[Fact]
	public void AimTurnsTheBowAndTheReleasedArrowFlies () {
		Open("Level1");
		Transform bow = Find<rotate>().transform;
		Program.Finger(TouchPhase.Began);
		Assert.True(Game.aim);
		Program.Finger(TouchPhase.Moved, Screen.width / 2, Screen.height / 4);
		Near(new Vector3(359, 2, 0), bow.eulerAngles);

		Program.Finger(TouchPhase.Ended);
		Assert.False(Game.aim);
		GameObject arrow = Find<ScreenPanel>().currentarrow;
		Assert.NotSame(Game.arrow, arrow);
		Assert.Same(arrow, Find<FollowArrow>().targetArrow);
		Near(bow.position, arrow.transform.position);
		Near(bow.forward, arrow.transform.forward);
		Assert.True(Find<Sound>().bowSource.isPlaying);

		Program.Run(1);
		Rigidbody body = arrow.GetComponent<Rigidbody>();
		Assert.False(body.useGravity);
		Near(bow.forward * arrow.GetComponent<Arrow>().MuzzleVelocity, body.velocity);
	}
}
