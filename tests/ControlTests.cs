/*
 * Checks how PlayerControl and MenuControl turn held keys and stick axes into ship controls and
 * menu presses, each test starting from Level.New. A second controller for player 2 is expected to
 * deactivate its object.
 */
using UnityEngine;
using Xunit;

public class ControlTests {

	[Fact]
	public void ShipControlsTakeTheGamepadOverTheKeyboardAndTheHighestAbility() {
		Level.New();
		PlayerControl control = Level.Ship(0, 0, 0).AddComponent<PlayerControl>();
		control.LeftKey = KeyCode.LeftArrow;
		control.Ability1Key = KeyCode.Z;
		control.Ability4Key = KeyCode.V;
		control.StickRightY = "RightY";
		control.RightTrigger = "RightTrigger";
		GameObject extra = Level.Ship(2, 0, 0);
		extra.AddComponent<PlayerControl>().player_id = 2;
		Input.held.UnionWith(new[] { KeyCode.LeftArrow, KeyCode.Z, KeyCode.V });
		// The right stick points down: 270 degrees against a heading of 0 is a turn of -90.
		Input.axes["RightY"] = 1;
		Input.axes["RightTrigger"] = 1;
		// Left arrow is held too, yet rotation follows the stick, and of the two abilities held
		// only the fourth is set.
		Level.Step();
		SmallShipState state = TheGame.game_state.smallships[0];
		Assert.Equal(-1, state.control_rotation);
		Assert.Equal(1, state.control_fire);
		Assert.Equal(1, state.control_ability_4);
		Assert.Equal(0, state.control_ability_1);
		Assert.False(extra.activeSelf);
		Input.held.Clear();
		Input.axes.Clear();
		Level.Step();
		// Once input is released, the next frame sets these controls back to zero.
		Assert.Equal(0, state.control_rotation + state.control_fire + state.control_ability_4);
	}

	[Fact]
	public void LeftStickThrustsOnlyWithinFortyFiveDegreesOfTheHeading() {
		Level.New();
		PlayerControl control = Level.Ship(0, 0, 0).AddComponent<PlayerControl>();
		control.StickX = "X";
		control.StickY = "Y";
		// Y at -1 points at 90 degrees, a right angle to the heading of 0: a turn, no thrust.
		Input.axes["Y"] = -1;
		Level.Step();
		SmallShipState state = TheGame.game_state.smallships[0];
		Assert.Equal(0, state.control_power);
		Assert.Equal(1, state.control_rotation);
		Input.axes["Y"] = 0;
		// X at 0.8 points along the heading, so the thrust is the stick's length, 0.8, with no
		// turn.
		Input.axes["X"] = 0.8f;
		Level.Step();
		Assert.Equal(0.8f, state.control_power);
		Assert.Equal(0, state.control_rotation);
	}

	[Fact]
	public void MenuPressesLastOneFrameAndTheStickPressesOncePerPush() {
		Level.New();
		MenuControl menu = Level.Place("Menu", 0, 0).AddComponent<MenuControl>();
		menu.LeftKey = KeyCode.LeftArrow;
		menu.UpDPad = KeyCode.W;
		menu.StickY = "Y";
		GameObject extra = Level.Place("Menu2", 0, 0);
		extra.AddComponent<MenuControl>().player_id = 2;
		Input.held.UnionWith(new[] { KeyCode.LeftArrow, KeyCode.W });
		Input.axes["Y"] = 1;
		Level.Step();
		Assert.True(menu.press_left && menu.press_up && menu.press_down);
		Assert.False(extra.activeSelf);
		// With input unchanged, the presses are already cleared on the second frame.
		Level.Step();
		Assert.False(menu.press_left || menu.press_up || menu.press_down);
		Input.axes["Y"] = 0;
		Level.Step();
		Input.axes["Y"] = 1;
		// Y went back to 0 for a frame before this push, so the press comes again.
		Level.Step();
		Assert.True(menu.press_down);
	}
}
