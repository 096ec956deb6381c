/*
 * Drives the game's scripts through a simulated Unity frame loop. Each test builds objects with
 * Make, sets public fields as the editor would, then runs Host.Frame, either directly or through
 * Click and Tap, and asserts on transforms, links and component state. xUnit builds a new instance
 * for every test, so the constructor gives each one a fresh scene holding a main camera and the
 * spring player. Row, Arranger, Step, Bird, Rat and Generator each wire up one script so several
 * tests can share the setup.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Each test builds a small scene as a Unity scene would wire it and drives it through the frame
// loop. The scripts share static state, so the tests run one at a time, in this one class.
public class ScriptTests
{
	GameObject camera;
	GameObject player;

	public ScriptTests()
	{
		// The scene is reset before the camera and player are made so both land in the new scene.
		// spring.started and spring.die are static and would otherwise carry over from an earlier
		// test; BirdStaysSilentWhenTheSpringIsDead, for one, leaves die true.
		Host.NewScene();
		spring.started = false;
		spring.die = false;
		camera = Make("camera", 0, 0, typeof(Camera), typeof(cam));
		camera.tag = "MainCamera";
		player = Make("spring", 0, 0, typeof(spring));
	}

	static GameObject Make(string name, float x, float y, params System.Type[] components)
	{
		GameObject gameObject = new GameObject(name, components);
		gameObject.transform.position = new Vector3(x, y, 0);
		return gameObject;
	}

	static T Get<T>(GameObject gameObject) where T : Component
	{
		// Casting null succeeds, so this returns null when the object has no T.
		return (T)gameObject.GetComponent(typeof(T));
	}

	static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		// The click is staged in static Input fields and takes effect in the single frame run
		// here.
		Input.clicked = true;
		Host.Frame();
	}

	static void Tap(float x, float y)
	{
		// Replaces the touch list with one touch in the Began phase.
		Input.touches = new Touch[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
		Host.Frame();
	}

	Moving Row(GameObject firstStepArround)
	{
		GameObject row = Make("row", 0, 0, typeof(Moving));
		row.transform.rotation = new Quaternion { eulerAngles = new Vector3(0, 0, 45) };
		GameObject cube = Make("cube", 0, 0);
		// The cube's x scale of 6.2 sets the row's length; the first test finds 4 points in it,
		// spaced 1.5 apart.
		cube.transform.localScale = new Vector3(6.2f, 1, 1);
		Moving moving = Get<Moving>(row);
		moving.cube = cube;
		moving.pointPrefab = Make("prefab", 50, 50, typeof(stairPoint));
		moving.nextPoint = Make("next", 20, 0);
		moving.firstStepArround = firstStepArround;
		moving.spr = Get<spring>(player);
		Host.Frame();
		// One frame lets Moving lay its points and destroy the cube. Unity's overloaded == reports
		// a destroyed object as null while the reference still exists, which is why these checks
		// use == null rather than Assert.Null.
		Assert.True(cube == null);
		return moving;
	}

	[Fact]
	public void MovingLaysARowAndRecyclesPointsPastZero()
	{
		Moving moving = Row(null);
		Assert.Equal(4, moving.stairCount);
		for (int i = 0; i < 4; i++)
		{
			// Points sit at local x 0, 1.5, 3 and 4.5. Each stairPoint links to the next point,
			// and the last links to the row's nextPoint.
			Assert.Equal(1.5f * i, moving.points[i].transform.localPosition.x, 4);
			Assert.Equal(1, moving.stairPoints[i].rotat, 4);
			Assert.True(moving.stairPoints[i].moving);
			Assert.Same(i < 3 ? moving.points[i + 1] : moving.nextPoint, moving.stairPoints[i].nextPoint);
		}
		// With no firstStepArround, firstPoint is the second point, at local x 1.5.
		Assert.Same(moving.points[1], moving.firstPoint);
		Host.Frame();
		// A frame without a click leaves the row in place.
		Assert.Equal(0, moving.points[0].transform.localPosition.x);

		GameObject held = moving.points[0];
		// The spring stands on the point about to be recycled, so the test can check that the
		// spring is handed a copy rather than carried to the far end.
		Get<spring>(player).nowPoint = held;
		Click(0, 0);
		// The click frame shifts the row by -0.04, so points[1] goes from 1.5 to 1.46 and
		// points[0] passes zero. points[0] is moved to local x 6, behind the last point, and
		// relinked: the former last point now leads to it, and it leads to nextPoint. Array
		// indices stay the same, so firstPoint advances to points[2].
		Assert.Equal(6, moving.points[0].transform.localPosition.x, 4);
		Assert.Equal(1.46f, moving.points[1].transform.localPosition.x, 4);
		Assert.Same(moving.points[0], moving.stairPoints[3].nextPoint);
		Assert.Same(moving.nextPoint, moving.stairPoints[0].nextPoint);
		Assert.Same(moving.points[2], moving.firstPoint);
		GameObject copy = Get<spring>(player).nowPoint;
		Assert.NotSame(held, copy);
		Assert.Null(copy.transform.parent);
		// The copy stands free of the row at world x -0.04.
		Assert.Equal(-0.04f, copy.transform.position.x, 4);
	}

	[Fact]
	public void MovingFollowsFirstStepArround()
	{
		Moving moving = Row(Make("around", 4.4f, 0));
		// With firstStepArround at x 4.4, firstPoint is points[3] instead of points[1].
		Assert.Same(moving.points[3], moving.firstPoint);
		// started is set directly to run a started frame without a click.
		spring.started = true;
		Host.Frame();
		Assert.Same(moving.points[3], moving.firstPoint);
	}

	[Fact]
	public void SlopeLaysPointsDownTheSlope()
	{
		GameObject gameObject = Make("slope", 1, 2, typeof(Slope));
		Slope slope = Get<Slope>(gameObject);
		slope.platform = Make("platform", 0, 0);
		slope.pointPrefab = Make("prefab", 50, 50, typeof(stairPoint));
		slope.nextPoint = Make("next", 0, 0);
		Host.Frame();
		// For a slope at (1, 2) the platform is scaled to 51, turned by atan(-2) and placed at
		// (10.733, -22.584).
		Assert.Equal(51, slope.platform.transform.localScale.x);
		Assert.Equal(Mathf.Atan(-2) * Mathf.Rad2Deg, slope.platform.transform.localRotation.eulerAngles.z, 4);
		Assert.Equal(10.733f, slope.platform.transform.localPosition.x, 3);
		Assert.Equal(-22.584f, slope.platform.transform.localPosition.y, 3);
		GameObject point = slope.firstPoint;
		for (int i = 0; i < 11; i++)
		{
			stairPoint stair = Get<stairPoint>(point);
			Assert.Equal("point" + i, point.name);
			// The 11 points step by (2, -4) from the slope's own position, matching rotat -2, and
			// the chain ends at nextPoint.
			Assert.Equal(new Vector3(1 + 2 * i, 2 - 4 * i, 0), point.transform.position);
			Assert.Equal(-2, stair.rotat);
			Assert.True(stair.canGoFast);
			point = stair.nextPoint;
		}
		Assert.Same(slope.nextPoint, point);
	}

	StairPointArranger Arranger(bool reverse)
	{
		GameObject left = Make("left", 0, 0);
		GameObject right = Make("right", 0, 0);
		// These are x, y pairs. (0, 1) and (3, 3) go under left and (1, 2) under right, so the
		// sorted order crosses both parents. Each point also gets a red child.
		float[] xy = { 0, 1, 3, 3, 1, 2 };
		for (int i = 0; i < 6; i += 2)
		{
			GameObject point = Make("p", xy[i], xy[i + 1], typeof(stairPoint));
			point.transform.parent = i == 4 ? right.transform : left.transform;
			Make("red", 0, 0).transform.parent = point.transform;
		}
		StairPointArranger arranger = Get<StairPointArranger>(Make("arranger", 0, 0, typeof(StairPointArranger)));
		arranger.pointArrays = new GameObject[] { left, right };
		arranger.reverse = reverse;
		// far and deleteRed follow reverse, so one flag switches all three behaviours between the
		// two tests.
		arranger.far = reverse;
		arranger.deleteRed = reverse;
		Host.Frame();
		return arranger;
	}

	[Fact]
	public void StairPointArrangerSortsNamesAndLinks()
	{
		GameObject[] points = Arranger(false).points;
		float[] ys = { 3, 2, 1 };
		for (int i = 0; i < 3; i++)
		{
			// Without reverse, points run by falling y and are renamed point1 to point3. Each
			// links to the following entry of points, and the red child is kept.
			Assert.Equal("point" + (i + 1), points[i].name);
			Assert.Equal(ys[i], points[i].transform.position.y);
			Assert.Same(points[i + 1], Get<stairPoint>(points[i]).nextPoint);
			Assert.False(Get<stairPoint>(points[i]).far);
			Assert.Single(points[i].transform);
		}
	}

	[Fact]
	public void StairPointArrangerReversesMarksFarAndDeletesRed()
	{
		GameObject[] points = Arranger(true).points;
		float[] ys = { 1, 2, 3 };
		for (int i = 0; i < 3; i++)
		{
			Assert.Equal(ys[i], points[i].transform.position.y);
			// With reverse the order is by rising y, only the last point is marked far, and the
			// red children are removed.
			Assert.Equal(i == 2, Get<stairPoint>(points[i]).far);
			Assert.Empty(points[i].transform);
		}
	}

	GameObject Step(System.Type shifter)
	{
		GameObject point = Make("point", 5, 0, typeof(stairPoint));
		// moved starts true; the click that puts the step back clears it.
		Get<stairPoint>(point).moved = true;
		GameObject step = Make("step", 5, 0, shifter, typeof(Collider2D));
		step.transform.parent = point.transform;
		Host.Frame();
		return step;
	}

	[Theory]
	[InlineData(typeof(StepShifterX), 4, 0)]
	[InlineData(typeof(StepShifterXCollider), 4, 0)]
	[InlineData(typeof(StepShifterY), 5, -0.7f)]
	public void StepShifterShiftsBackOnClick(System.Type shifter, float x, float y)
	{
		GameObject step = Step(shifter);
		// The first frame moves the X shifters' step one unit left, to x 4, and StepShifterY's
		// step 0.7 down.
		Assert.Equal(x, step.transform.position.x, 4);
		Assert.Equal(y, step.transform.position.y, 4);
		// A click 0.2 right of and 0.3 above the shifted step counts as inside it.
		Click(x + 0.2f, y + 0.3f);
		Assert.Equal(new Vector3(5, 0, 0), step.transform.position);
		Assert.False(Get<stairPoint>(step.transform.parent.gameObject).moved);
	}

	[Fact]
	public void StepsShiftBackOnceAndOnlyForClicksInside()
	{
		GameObject[] steps = { Step(typeof(StepShifterX)), Step(typeof(StepShifterXCollider)) };
		// Clicks 0.6 off on one axis miss, so both steps stay at x 4. A click on the step returns
		// it to x 5, and a second click at its new place does not shift it again.
		Click(4.6f, 0);
		Click(4, 0.6f);
		foreach (GameObject step in steps)
			Assert.Equal(4, step.transform.position.x);
		Click(4, 0);
		Click(5, 0);
		foreach (GameObject step in steps)
			Assert.Equal(5, step.transform.position.x);
	}

	[Fact]
	public void BrokenFloorBreaksOnlyOnAClickWithinItsReach()
	{
		GameObject floor = Make("floor", 2, 2, typeof(brokenfloor));
		// A click 0.9 off in x alone leaves the floor intact, yet one 0.7 off on both axes, about
		// 0.99 away, breaks it, so the reach is not a plain distance.
		Click(2.9f, 2);
		Assert.True(floor != null);
		Click(2.7f, 1.3f);
		Assert.True(floor == null);
	}

	bird Bird(GameObject alive, GameObject dead)
	{
		GameObject gameObject = Make("bird", 4, 5, typeof(Rigidbody2D), typeof(Collider2D), typeof(bird));
		bird b = Get<bird>(gameObject);
		b.voron = true;
		b.X = 1;
		b.aliveVisual = alive;
		b.birddead = dead;
		return b;
	}

	[Fact]
	public void BirdWaitsCrowsFliesHeadsAtTheSpringAndDiesOnAClick()
	{
		GameObject sound = Make("sound", 0, 0, typeof(AudioSource));
		Get<cam>(camera).sound = sound;
		// With the spring at (0, 10) the first frame leaves the bird still, without gravity and
		// silent.
		player.transform.position = new Vector3(0, 10, 0);
		GameObject alive = Make("alive", 0, 0);
		GameObject dead = Make("dead", 0, 0);
		dead.SetActive(false);
		bird b = Bird(alive, dead);
		Rigidbody2D body = Get<Rigidbody2D>(b.gameObject);
		Host.Frame();
		Assert.Equal(Vector2.zero, body.velocity);
		Assert.Equal(0, body.gravityScale);
		Assert.False(Get<AudioSource>(sound).isPlaying);

		// Once the spring is at (0, 0), the crow sound starts, the bird flies at (-3, -5) and
		// flips to face left.
		player.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		Assert.True(Get<AudioSource>(sound).isPlaying);
		Assert.Equal(new Vector2(-3, -5), body.velocity);
		Assert.True(b.transform.localScale.x < 0);

		Time.deltaTime = 3;
		Host.Frame();
		// With deltaTime 3 the velocity becomes (-12, -15) divided by sqrt(41). That is the
		// direction (-4, -5), from the bird at (4, 5) to the spring at the origin, with length 3.
		Assert.Equal(-12 / System.Math.Sqrt(41), body.velocity.x, 4);
		Assert.Equal(-15 / System.Math.Sqrt(41), body.velocity.y, 4);

		// The first click on the bird leaves it alive; the second kills it. A kill turns off the
		// collider, swaps the alive visual for the dead one and sets gravityScale to 3.
		Click(4, 5);
		Assert.False(b.dead);
		Click(4, 5);
		Assert.True(b.dead);
		Assert.False(b.collider2D.enabled);
		Assert.True(dead.active);
		Assert.False(alive.active);
		Assert.Equal(3, body.gravityScale);
	}

	[Fact]
	public void BirdStaysSilentWhenTheSpringIsDead()
	{
		GameObject sound = Make("sound", 0, 0, typeof(AudioSource));
		Get<cam>(camera).sound = sound;
		// With die set, the bird makes no sound even though the spring sits at the origin.
		spring.die = true;
		Bird(Make("alive", 0, 0), Make("dead", 0, 0));
		Host.Frame();
		Assert.False(Get<AudioSource>(sound).isPlaying);
	}

	rat Rat()
	{
		GameObject gameObject = Make("rat", 5, 0, typeof(Rigidbody2D), typeof(Collider2D), typeof(rat));
		rat r = Get<rat>(gameObject);
		r.X = 2;
		r.birdobj = Make("alive", 0, 0);
		r.birddead = Make("dead", 0, 0);
		r.birddead.SetActive(false);
		return r;
	}

	[Fact]
	public void RatRunsTowardTheCameraAndDiesOnAClick()
	{
		rat r = Rat();
		Host.Frame();
		// The rat at (5, 0) starts running at (-3, 0) and faces left.
		Assert.Equal(new Vector2(-3, 0), r.rigidbody2D.velocity);
		Assert.True(r.transform.localScale.x < 0);
		camera.transform.position = new Vector3(3, 0, 0);
		// With the camera at (3, 0), a single click at (2, 0) kills the rat and sets its velocity
		// to (3, 0). The collider, visual and gravity change as they do for the bird.
		Click(2, 0);
		Assert.Equal(new Vector2(3, 0), r.rigidbody2D.velocity);
		Assert.True(r.dead);
		Assert.False(r.collider2D.enabled);
		Assert.True(r.birddead.active);
		Assert.False(r.birdobj.active);
		Assert.Equal(3, r.rigidbody2D.gravityScale);
	}

	[Fact]
	public void TapsKillNothingBeforeTheFirstClickOrWhilePaused()
	{
		bird b = Bird(Make("alive", 0, 0), Make("dead", 0, 0));
		rat r = Rat();
		// The taps land on the bird at (4, 5) and the rat at (5, 0). They kill only once started
		// is true and timeScale is not zero.
		Tap(4, 5);
		Tap(5, 0);
		Assert.False(b.dead || r.dead);
		spring.started = true;
		Time.timeScale = 0;
		Tap(4, 5);
		Tap(5, 0);
		Assert.False(b.dead || r.dead);
		Time.timeScale = 1;
		Tap(4, 5);
		Tap(5, 0);
		Assert.True(b.dead && r.dead);
	}

	[Fact]
	public void BatCreatorSpawnsOnlyForACoil()
	{
		GameObject creator = Make("creator", 0, 0, typeof(Collider2D), typeof(batcreator));
		batcreator bat = Get<batcreator>(creator);
		bat.@object = Make("bat", 100, 100, typeof(Collider2D));
		bat.X = 1;
		bat.Y = 2;
		GameObject other = Make("other", 0.5f, 0, typeof(Collider2D));
		// An untagged collider overlapping the creator changes nothing: no bat appears at (1, 2).
		Host.Frame();
		Assert.True(creator != null);
		Assert.Null(Physics2D.Raycast(new Vector2(1, 2), Vector2.zero).collider);
		other.tag = "Coil";
		// Moving away and back makes the overlap begin again after the Coil tag is set.
		other.transform.position = new Vector3(5, 0, 0);
		Host.Frame();
		other.transform.position = new Vector3(0.5f, 0, 0);
		Host.Frame();
		Assert.True(creator == null);
		// The creator is gone, and a zero-length raycast at (X, Y) = (1, 2) finds the bat's clone.
		Assert.Equal("bat(Clone)", Physics2D.Raycast(new Vector2(1, 2), Vector2.zero).collider.gameObject.name);
	}

	genrate1 Generator()
	{
		GameObject gameObject = Make("generator", 0, 0, typeof(genrate1));
		// The generator's z of 5 carries into every grid point.
		gameObject.transform.position = new Vector3(0, 0, 5);
		genrate1 generator = Get<genrate1>(gameObject);
		generator.point = new GameObject[] { Make("a", 50, 50), Make("b", 50, 50) };
		generator.parent = Make("parent", 0, 0);
		generator.gridPointCount = 3;
		generator.pname = "p";
		Host.Frame();
		return generator;
	}

	[Fact]
	public void Genrate1LaysTheGrid()
	{
		genrate1 generator = Generator();
		for (int i = 0; i < 3; i++)
		{
			GameObject point = generator.points1[i];
			Assert.Equal("p" + (i + 1), point.name);
			Assert.Same(generator.parent.transform, point.transform.parent);
			// Points step by (0.47, -0.468) from (-2.51, -2.86).
			Assert.Equal(-2.51f + i * 0.47f, point.transform.position.x, 4);
			Assert.Equal(-2.86f + i * -0.468f, point.transform.position.y, 4);
			Assert.Equal(5, point.transform.position.z);
		}
		// points1 is longer than gridPointCount, and the slots past the count stay null.
		Assert.Null(generator.points1[3]);
	}

	[Fact]
	public void Genrate1DestroysTheSurplusAndRefills()
	{
		genrate1 generator = Generator();
		GameObject kept = generator.points1[0];
		GameObject second = generator.points1[1];
		generator.gridPointCount = 1;
		// Lowering the count to 1 destroys the points beyond it.
		Host.Frame();
		Assert.True(generator.points1[1] == null && generator.points1[2] == null);
		generator.gridPointCount = 2;
		Host.Frame();
		// Raising the count to 2 keeps the surviving first point and makes a new p2, while the old
		// second point stays destroyed.
		Assert.Same(kept, generator.points1[0]);
		Assert.True(second == null);
		Assert.Equal("p2", generator.points1[1].name);
	}

	[Theory]
	[InlineData(typeof(VerticalTextureScroller), true)]
	[InlineData(typeof(myanimator), false)]
	public void ScrollerBouncesTheTextureOffset(System.Type scroller, bool vertical)
	{
		GameObject texture = Make("texture", 0, 0, typeof(Renderer), scroller);
		// The field named object is set by reflection because the scroller type is a test
		// parameter; here it points at the texture's own object.
		scroller.GetField("object").SetValue(texture.GetComponent(scroller), texture);
		List<double> offsets = new List<double>();
		Time.deltaTime = 0.15f;
		for (int i = 0; i < 6; i++)
		{
			Host.Frame();
			Vector2 offset = texture.renderer.material.mainTextureOffset;
			offsets.Add(System.Math.Round(vertical ? offset.y : offset.x, 3));
			Assert.Equal(0, vertical ? offset.x : offset.y);
		}
		// The offset rises by 0.2 each frame up to 0.8, then heads back down, while the other axis
		// stays 0. Values are rounded to 3 places so float error does not fail the comparison.
		Assert.Equal(new double[] { 0.2, 0.4, 0.6, 0.8, 0.6, 0.4 }, offsets);
	}

	[Fact]
	public void PressRestartsPress1OnlyWhenStopped()
	{
		Animation animation = Get<Animation>(Make("press", 0, 0, typeof(Animation), typeof(press)));
		Host.Frame();
		// With nothing playing, press starts press1.
		Assert.Equal("press1", animation.playing);
		animation.playing = "other";
		Host.Frame();
		// Another animation that is already playing is left alone.
		Assert.Equal("other", animation.playing);
		animation.playing = null;
		Host.Frame();
		// Once nothing is playing again, press1 restarts.
		Assert.Equal("press1", animation.playing);
	}
}
