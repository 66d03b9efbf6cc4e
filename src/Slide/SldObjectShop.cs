/*
 * Handles one shop entry chosen by _type. ENERGY and MONEY each trade 100 jewels for the waiting
 * rate times 10800, and JEWEL1 to JEWEL5 start in-app purchases with indexes 0 to 4. After any
 * touch it saves energy, money and jewels, refreshes the top counters and redraws the whole shop
 * slide, whose SetData decides which buttons are enabled.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using BO.util;
using Prj.UI;
using UnityEngine;

namespace Prj.Slide
{
	public class SldObjectShop : SldObject
	{
		public DEFINE.SHOP _type;

		public override void TouchUpgrade()
		{
			switch (_type)
			{
			case DEFINE.SHOP.ENERGY:
				// SetData enables this button only when iJewel is at least 100 and WaitEnergy is
				// not zero. For example, WaitEnergy 2 adds 21600.
				GLOBAL.iJewel -= 100;
				GLOBAL.fEnergy += GLOBAL.WaitEnergy * 10800;
				SoundMgr.Inst.PlaySFX(SOUND.GET_ENERGY);
				UiMgr.Inst.StartGetEff(0);
				break;
			case DEFINE.SHOP.MONEY:
				GLOBAL.iJewel -= 100;
				GLOBAL.fMoney += GLOBAL.WaitMoney * 10800;
				UiMgr.Inst.StartGetEff(1);
				SoundMgr.Inst.PlaySFX(SOUND.GET_CASH);
				break;
			case DEFINE.SHOP.JEWEL1:
				// This index matches the sPrice slot that SetData shows for the same entry.
				IapManager.Inst.BuyConsumable(0);
				break;
			case DEFINE.SHOP.JEWEL2:
				IapManager.Inst.BuyConsumable(1);
				break;
			case DEFINE.SHOP.JEWEL3:
				IapManager.Inst.BuyConsumable(2);
				break;
			case DEFINE.SHOP.JEWEL4:
				IapManager.Inst.BuyConsumable(3);
				break;
			case DEFINE.SHOP.JEWEL5:
				IapManager.Inst.BuyConsumable(4);
				break;
			}
			DataMgr.Inst.SaveEnergy();
			DataMgr.Inst.SaveMoney();
			DataMgr.Inst.SaveJewel();
			UiMgr.Inst.SetMusclePoint();
			UiMgr.Inst.SetMoney();
			SlideMgr.Inst.SlideList[(int)DEFINE.SLIDE.SLIDE_SHOP].GetComponent<BaseSlide>().SetDisplay();
		}

		public override void SetUpgrade()
		{
			SetData();
		}

		public override void SetData()
		{
			switch (_type)
			{
			case DEFINE.SHOP.ENERGY:
				tEnergy.text = Utils.formatNumberBI(GLOBAL.WaitEnergy * 10800);
				// A zero rate would grant 0, so the button stays off whatever the jewel count.
				if (GLOBAL.WaitEnergy == 0)
				{
					gBtnAble.SetActive(false);
					break;
				}
				if (GLOBAL.iJewel >= 100)
				{
					gBtnAble.SetActive(true);
					// Slot 5 is raised whenever either trade is affordable, and nothing here
					// clears it.
					GLOBAL.bUpgrade[5] = true;
				}
				else
				{
					gBtnAble.SetActive(false);
				}
				break;
			case DEFINE.SHOP.MONEY:
				tEnergy.text = Utils.formatNumberBI(GLOBAL.WaitMoney * 10800);
				if (GLOBAL.WaitMoney == 0)
				{
					gBtnAble.SetActive(false);
					break;
				}
				if (GLOBAL.iJewel >= 100)
				{
					GLOBAL.bUpgrade[5] = true;
					gBtnAble.SetActive(true);
				}
				else
				{
					gBtnAble.SetActive(false);
				}
				break;
			// Each JEWEL case reads the same sPrice index that TouchUpgrade passes to
			// BuyConsumable. The label falls back to "0" while sPrice is null.
			case DEFINE.SHOP.JEWEL1:
				if (GLOBAL.sPrice != null)
				{
					tEnergy.text = GLOBAL.sPrice[0];
				}
				else
				{
					tEnergy.text = "0";
				}
				break;
			case DEFINE.SHOP.JEWEL2:
				if (GLOBAL.sPrice != null)
				{
					tEnergy.text = GLOBAL.sPrice[1];
				}
				else
				{
					tEnergy.text = "0";
				}
				break;
			case DEFINE.SHOP.JEWEL3:
				if (GLOBAL.sPrice != null)
				{
					tEnergy.text = GLOBAL.sPrice[2];
				}
				else
				{
					tEnergy.text = "0";
				}
				break;
			case DEFINE.SHOP.JEWEL4:
				if (GLOBAL.sPrice != null)
				{
					tEnergy.text = GLOBAL.sPrice[3];
				}
				else
				{
					tEnergy.text = "0";
				}
				break;
			case DEFINE.SHOP.JEWEL5:
				if (GLOBAL.sPrice != null)
				{
					tEnergy.text = GLOBAL.sPrice[4];
				}
				else
				{
					tEnergy.text = "0";
				}
				break;
			}
		}
	}
}
