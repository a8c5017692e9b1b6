/*
 * While its renderer is visible, drops a clone of stalaktit every two seconds, the first one
 * second after starting, by turning on the clone's gravity; leaving view cancels the repeat, and
 * coming back restarts it.
 */
using UnityEngine;


	public class spawnStalaktit : MonoBehaviour

	{

		public Transform stalaktit;

		private GameObject Player ;
		
		bool inv;
		

		void Start ()
		{

			InvokeRepeating("Countdown",1,2);
			inv=true;
	
		}
		

		


		void Update ()
		{
			if(renderer.isVisible && !inv)
			{
				Start();
				inv=true;
			}		
			if(!renderer.isVisible && inv)
			{
				CancelInvoke("Countdown");
				inv=false;

			}
		}

			
	void Countdown()
	{



			
		Transform clone = (Transform)Instantiate(stalaktit,transform.position,transform.rotation);

		clone.GetComponent<Rigidbody>().useGravity=true;


		

	}


}
