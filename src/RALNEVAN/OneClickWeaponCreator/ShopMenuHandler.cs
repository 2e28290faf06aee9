/*
 * Runs an in-game shop screen each frame. A cross-platform button toggles a shared shop flag, and
 * the player can cycle through the main character's weapons. The screen shows the selected
 * weapon's stats, its bullets, its price and the saved cash, and buying refills a weapon's bullets
 * for cash that is then saved. Awake caches the child UI elements by name, and Update relies on
 * them. The shop and pause flags live in GenericSceneConfiguration and are shared with other code.
 * The panel is shown by moving its base to the local origin and hidden by moving it far away.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RALNEVAN.SpecialInput;
using RALNEVAN.Basics;

namespace RALNEVAN.OneClickWeaponCreator
{
    public class ShopMenuHandler : MonoBehaviour {

        /// <summary>
        /// Assigned in Awake to the instance that woke most recently.
        /// </summary>
        public static ShopMenuHandler Singleton=null;
        /// <summary>
        /// Root of the visible panel; its local position decides whether the shop is on screen.
        /// </summary>
        Transform ShopMenuBase=null;
        Text ActualWeaponDescription=null;
        Text ActualWeaponPrice=null;
        Text ActualAvailableMoney = null;
        Transform ShopMenuBuyButton=null;

        /// <summary>
        /// Position in MainCharacter.Singleton.weaponList of the weapon being shown; it is kept
        /// across frames and wraps at both ends.
        /// </summary>
        int actualWeaponIndex=0;

        public KeyCode keyToEnterOrExitTheShop = KeyCode.T;

        void Awake()
        {
            Singleton=this;

            this.ShopMenuBase=  BasicFunctions.GetTransformInChildsByName(this.transform, "ShopMenuBase");
            this.ActualWeaponDescription = BasicFunctions.GetTransformInChildsByName(this.transform, "ActualWeaponDescription").GetComponent<Text>();
            this.ActualWeaponPrice = BasicFunctions.GetTransformInChildsByName(this.transform, "ActualWeaponPrice").GetComponent<Text>();
            this.ActualAvailableMoney = BasicFunctions.GetTransformInChildsByName(this.transform, "ActualAvailableMoney").GetComponent<Text>();
            this.ShopMenuBuyButton = BasicFunctions.GetTransformInChildsByName(this.transform, "ShopMenuBuyButton");
            // Starts hidden; Update shows it only when the saved cash covers the shown weapon's
            // price.
            this.ShopMenuBuyButton.gameObject.SetActive(false);
        }

        void Update()
        {
            // Nothing runs until a main character exists and owns at least one weapon, because the
            // index lookup below needs a non-empty list.
            if (!MainCharacter.Singleton)
                return;
            if (MainCharacter.Singleton.weaponList.Count <= 0)
                return;

            // Read before the browse input is handled, so a browse step shows its weapon from the
            // next frame on.
            GenericWeapon actualGun = MainCharacter.Singleton.weaponList[this.actualWeaponIndex].GetComponent<GenericWeapon>();

            // Ensures ConfigSaver.Singleton holds loaded parameters before the cash is read below.
            ConfigSaver.LoadIfNotExists();

            bool pressedShopButton = false;

            if (RALNEVANCrossPlatformInputManager.GetButtonUp("GoToShopMenu"))
                pressedShopButton = true;

            // Pressing the button inside the shop also clears pause mode, while pressing it
            // outside only turns shop mode on.
            if (pressedShopButton)
            {
                if (GenericSceneConfiguration.SHOP_MODE)
                {
                    GenericSceneConfiguration.PAUSE_MODE = false;
                    GenericSceneConfiguration.SHOP_MODE = false;
                }
                else
                {
                    GenericSceneConfiguration.SHOP_MODE = true;
                }
            }

            if (GenericSceneConfiguration.SHOP_MODE)
            {
                if (Input.GetKeyDown(KeyCode.A) || RALNEVANCrossPlatformInputManager.GetButtonUp("ShopMenuToLeft"))
                {
                    // Wraps forward: with 3 weapons, index 2 becomes 3, which exceeds Count - 1 =
                    // 2, so it resets to 0.
                    this.actualWeaponIndex++;
                    if (this.actualWeaponIndex > MainCharacter.Singleton.weaponList.Count - 1)
                    {
                        this.actualWeaponIndex = 0;
                    }
                }
                if (Input.GetKeyDown(KeyCode.D) || RALNEVANCrossPlatformInputManager.GetButtonUp("ShopMenuToRight"))
                {
                    // Wraps backward: index 0 becomes -1 and jumps to Count - 1, the last weapon.
                    this.actualWeaponIndex--;
                    if (this.actualWeaponIndex < 0)
                    {
                        this.actualWeaponIndex = MainCharacter.Singleton.weaponList.Count - 1;
                    }
                }

                // Leaves the shop and asks the scene connector to load the menu when one exists.
                if (RALNEVANCrossPlatformInputManager.GetButtonUp("ShopMenuBackToMenu"))
                {
                    Debug.Log("TO MENU");
                    GenericSceneConfiguration.PAUSE_MODE = false;
                    GenericSceneConfiguration.SHOP_MODE = false;
                    if (SceneConnector.Singleton) {
                        SceneConnector.Singleton.GoToMenu();
                    }else{
                        Debug.Log("NOTE: There is no SceneConnector");
                    }
                }
                    
                if (RALNEVANCrossPlatformInputManager.GetButtonUp("ShopMenuContinueToGame"))
                {
                    Debug.Log("CONTINUE");
                    GenericSceneConfiguration.PAUSE_MODE = false;
                    GenericSceneConfiguration.SHOP_MODE = false;
                }

                this.ActualWeaponDescription.text = "NAME: " + actualGun.weaponName + "\n";
                this.ActualWeaponDescription.text += "\n";
                this.ActualWeaponDescription.text += "DAMAGE: " + actualGun.Damage+"\n";
                this.ActualWeaponDescription.text += "MAX BULLETS: " + actualGun.MaxBullets + "\n";
                this.ActualWeaponDescription.text += "DISPERSION: " + actualGun.Dispersion + "\n";
                this.ActualWeaponDescription.text += "SHOOT SPEED: " + actualGun.ShootSpeed + "\n";
                
                // Rebuilt from empty every frame so the appended lines below do not pile up.
                this.ActualWeaponPrice.text = string.Empty;

                if (actualGun.ActualBullets > 0)
                {
                    this.ActualWeaponPrice.text += "(YOU ALREADY HAVE "+actualGun.ActualBullets+" BULLETS FOR THIS WEAPON)";
                    this.ActualWeaponPrice.text += "\n";
                }

                this.ActualWeaponPrice.text += "PRICE: "+actualGun.price;

                this.ActualAvailableMoney.text = "ACTUAL CASH: "+ConfigSaver.Singleton.parameters.actualTotalCash.ToString()+"$";



                if (RALNEVANCrossPlatformInputManager.GetButtonUp("ShopMenuBuyButton"))
                {
                    // Buying sets bullets to the maximum and deducts the full price no matter how
                    // many bullets remained, then saves the new cash.
                    actualGun.ActualBullets = actualGun.MaxBullets;
                    ConfigSaver.Singleton.parameters.actualTotalCash -= actualGun.price;
                    ConfigSaver.Singleton.SaveConfig();
                }

                // The check is inclusive, so a price of 50 with exactly 50 cash still shows the
                // button.
                this.ShopMenuBuyButton.gameObject.SetActive((actualGun.price <= ConfigSaver.Singleton.parameters.actualTotalCash));

            }

            // The panel is moved only on the frame its state changes, and the button visibility is
            // refreshed at that moment too.
            if (GenericSceneConfiguration.SHOP_MODE && this.ShopMenuBase.localPosition != Vector3.zero)
            {
                this.ShopMenuBase.localPosition = Vector3.zero;
                this.ShopMenuBuyButton.gameObject.SetActive((actualGun.price <= ConfigSaver.Singleton.parameters.actualTotalCash));
            }

            if (!GenericSceneConfiguration.SHOP_MODE && this.ShopMenuBase.localPosition == Vector3.zero)
            {
                // The panel stays active while hidden; it is simply placed out of view.
                this.ShopMenuBase.localPosition = BasicDefines.TOO_FAR_POSITION;
            }
        }
    }
}
