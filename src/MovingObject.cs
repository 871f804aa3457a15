/*
 * Holds a per-axis velocity. Move shifts the transform by velocity times deltaTime, in the
 * object's local space, which is Unity's default for Transform.Translate.
 */
using UnityEngine;

public class MovingObject : BreakLooseObject {
	
	private float vx;
	private float vy;
	private float vz;
	
	public void Move(float deltaTime) {
		transform.Translate(vx * deltaTime, vy * deltaTime, vz * deltaTime);
	}

	public void SetSpeed(Vector3 speed) {
		vx = speed.x;
		vy = speed.y;
		vz = speed.z;
	}

    public float GetVx() {
		return vx;
	}

	public void SetVx(float vx) {
		this.vx = vx;
	}

	public float GetVy() {
		return vy;
	}

	public void SetVy(float vy) {
		this.vy = vy;
	}

	public float GetVz() {
		return vz;
	}

	public void SetVz(float vz) {
		this.vz = vz;
	}
}
