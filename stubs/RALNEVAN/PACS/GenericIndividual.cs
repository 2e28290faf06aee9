// Stands in for the absent part of the sandbox package: one individual (a pedestrian, a policeman) that lives, flees, chases and dies.
using UnityEngine;
using UnityEngine.Events;

using RALNEVAN.OneClickWeaponCreator;

namespace RALNEVAN.PACS
{
	public class GenericIndividual : MonoBehaviour
	{
		public string hudName = "INDIVIDUAL";

		public float life = 100.0f;

		public float runSpeed = 4.0f;

		/// <summary>
		/// How near the chased target must be for an attack.
		/// </summary>
		public float attackDistance = 1.5f;

		/// <summary>
		/// How long one scare keeps it fleeing.
		/// </summary>
		public float fleeSeconds = 10.0f;

		/// <summary>
		/// Its path: this one, or else the nearest IndividualPath above it.
		/// </summary>
		public IndividualPath individualPath;

		public UnityEvent doOnKillEvent = new UnityEvent();

		[HideInInspector]
		public IndividualHandler individualHandler;

		private bool dead = false;
		private bool attacking = false;
		private Transform braveTarget;
		private Transform fleeFrom;
		private float fleeTimer = 0.0f;

		void Update()
		{
			if (this.dead)
			{
				return;
			}

			if (this.braveTarget)
			{
				Vector3 toTarget = this.braveTarget.position - this.transform.position;
				float distance = toTarget.magnitude;
				if (distance > this.attackDistance)
				{
					float step = Mathf.Min(this.runSpeed * Time.deltaTime, distance - this.attackDistance);
					this.transform.position += toTarget.normalized * step;
					distance -= step;
				}
				this.attacking = distance <= this.attackDistance + 0.01f;
			}
			else
			{
				this.attacking = false;
			}

			if (this.fleeTimer > 0.0f)
			{
				Vector3 away = this.fleeFrom ? this.transform.position - this.fleeFrom.position : this.transform.forward;
				if (away.magnitude < 0.001f)
				{
					away = this.transform.forward;
				}
				this.transform.position += away.normalized * this.runSpeed * Time.deltaTime;
				this.fleeTimer -= Time.deltaTime;
			}
		}

		/// <summary>
		/// Makes it chase and attack the target until it dies; a brave individual does not flee.
		/// </summary>
		public void GoToBrave(Transform target)
		{
			this.braveTarget = target;
			this.fleeTimer = 0.0f;
		}

		public bool GetAttacking()
		{
			return this.attacking && !this.dead;
		}

		/// <summary>
		/// Makes it run away from that transform for fleeSeconds, unless it is brave or dead.
		/// </summary>
		public void Flee(Transform from)
		{
			if (this.dead || this.braveTarget)
			{
				return;
			}
			this.fleeFrom = from;
			this.fleeTimer = this.fleeSeconds;
		}

		public bool GetFleeing()
		{
			return this.fleeTimer > 0.0f && !this.dead;
		}

		public bool GetIsDead()
		{
			return this.dead;
		}

		/// <summary>
		/// Takes the damage from its life; at zero it dies, firing doOnKillEvent and telling its
		/// handler.
		/// </summary>
		public void ReceiveHit(GenericWeaponBase weapon, Vector3 origin, Vector3 point, float damage, float speed)
		{
			if (this.dead)
			{
				return;
			}

			this.life -= damage;
			if (this.life > 0.0f)
			{
				return;
			}

			this.life = 0.0f;
			this.dead = true;
			this.attacking = false;
			this.braveTarget = null;
			this.fleeTimer = 0.0f;

			if (this.doOnKillEvent != null)
			{
				this.doOnKillEvent.Invoke();
			}

			IndividualHandler handler = this.individualHandler ? this.individualHandler : IndividualHandler.Singleton;
			if (handler)
			{
				handler.NewIndividualKilling(this.gameObject, this.hudName);
			}
		}

		public IndividualPath GetIndividualPath()
		{
			if (this.individualPath)
			{
				return this.individualPath;
			}
			for (Transform t = this.transform.parent; t; t = t.parent)
			{
				IndividualPath path = t.GetComponent<IndividualPath>();
				if (path)
				{
					return path;
				}
			}
			return null;
		}
	}
}
