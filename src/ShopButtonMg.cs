/*
 * Click handlers for shop UI buttons, each setting one static flag on ShopPopController to true.
 * Nothing here sets any flag back to false.
 */
using UnityEngine;


	public class ShopButtonMg : MonoBehaviour {
		// Use this for initialization
		void Start () {
	
		}
	
		// Update is called once per frame
		void Update () {
	
		}

		public void CleanBuyOpen(){
			ShopPopController.cleanPopOpen = true;
		}

		/// <summary>
		/// Confirms a purchase by flagging the yes button, not by buying anything directly.
		/// </summary>
		public void BuyYes(){
			ShopPopController.Buy_YesButtonChk = true;
		}


		public void BrushBuyOpen(){
			ShopPopController.brushPopOpen = true;
		}

		public void ToyBuyOpen(){
			ShopPopController.toyPopOpen = true;
		}

		public void FoodBuyOpen(){
			ShopPopController.foodPopOpen = true;
		}

		public void CatBuyOpen(){
			ShopPopController.catPopOpen = true;
		}

		public void DesireBuyOpen(){
			ShopPopController.desirePopOpen = true;
		}
}
