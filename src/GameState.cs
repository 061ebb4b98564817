using UnityEngine;

// The game's shared data: every networked object, ship and mothership of the level.
public class GameState {

	public ObjectState[] objects;
	public int nb_objects;
	public int nb_players;
	public SmallShipState[] smallships = new SmallShipState[8];
	public MotherShipState[] motherships = new MotherShipState[2];
	public Vector3 camera_pos;

	public GameState(int objects_limit) {
		objects = new ObjectState[objects_limit];
		for (int i = 0; i < smallships.Length; ++i) {
			smallships[i] = new SmallShipState();
			smallships[i].player_id = i;
		}
		for (int i = 0; i < motherships.Length; ++i) {
			motherships[i] = new MotherShipState();
		}
	}
}
