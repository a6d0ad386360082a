/*
 * Recognizes two digit sequences entered one call at a time and grants a one-off reward for each
 * through coinhandler's notification fields. cheatcode1 advances cheat_progress02 on the sequence
 * 3,3,3,1,3,3,2, and cheatcode2 advances cheat_progress on 2,2,3,2,2. On the final digit the
 * counter returns to 0. A PlayerPrefs key per code marks it as used, so completing it again shows
 * a warning with no reward.
 */
using UnityEngine;

public class cheatcode : MonoBehaviour
{
    public int cheat_progress;
    public int cheat_progress02;
    public coinhandler coinhandler;
    private float cheat_delay = 5f;

    void Start()
    {
    }
    void Update()
    {
    }
    public void cheatcode1(int num) {
        // A digit that matches no branch leaves the counter unchanged rather than resetting it, so
        // wrong presses are skipped. Example: 3,3,5,3,1,3,3,2 still completes, because the 5 is
        // ignored.
        if(cheat_progress02 == 0 && num == 3) {
            cheat_progress02 += 1;
            cheat_delay = 1f;
        } else if(cheat_progress02 == 1 && num == 3) {
            cheat_progress02 += 1;
            cheat_delay = 1f;
        } else if(cheat_progress02 == 2 && num == 3) {
            cheat_progress02 += 1;
            cheat_delay = 1f;
        } else if(cheat_progress02 == 3 && num == 1) {
            cheat_progress02 += 1;
            cheat_delay = 1f;
        } else if(cheat_progress02 == 4 && num == 3) {
            cheat_progress02 += 1;
            cheat_delay = 1f;
        } else if(cheat_progress02 == 5 && num == 3) {
            cheat_progress02 += 1;
            cheat_delay = 1f;
        } else if(cheat_progress02 == 6 && num == 2) {
            cheat_progress02 = 0;
            // The key is written only on a successful claim and stays in PlayerPrefs across
            // sessions.
            if(PlayerPrefs.HasKey("cheatcode1")) {
                coinhandler.waitingReward = false;
                // Notification type 9 with waitingReward false shows the warning without granting
                // anything.
                coinhandler.notificationType = 9;
                coinhandler.waitingRewardType = 0;
                coinhandler.waitingRewardValue = 0;
                coinhandler.NOTtitle = "Warning";
                coinhandler.NOTcontent = "You have already used cheatcode 01 in this game!";
                coinhandler.notificationShow();
            } else {
                coinhandler.waitingReward = true;
                coinhandler.notificationType = 1;
                coinhandler.waitingRewardType = 1;
                // The fields are set before notificationShow, which reads them; the coin reward
                // uses type 1 with value 50000.
                coinhandler.waitingRewardValue = 50000;
                coinhandler.NOTtitle = "Cheat 01";
                coinhandler.NOTcontent = "You have activated a secret cheat code! You gain 50000 coins!";
                PlayerPrefs.SetString("cheatcode1", "used");
                coinhandler.notificationShow();
            }
        }
    }
    public void cheatcode2(int num) {
        if(cheat_progress == 0 && num == 2) {
            cheat_progress += 1;
            cheat_delay = 1f;
        } else if(cheat_progress == 1 && num == 2) {
            cheat_progress += 1;
            cheat_delay = 1f;
        } else if(cheat_progress == 2 && num == 3) {
            cheat_progress += 1;
            cheat_delay = 1f;
        } else if(cheat_progress == 3 && num == 2) {
            cheat_progress += 1;
            cheat_delay = 1f;
        } else if(cheat_progress == 4 && num == 2) {
            cheat_progress = 0;
            if(PlayerPrefs.HasKey("cheatcode2")) {
                coinhandler.waitingReward = false;
                coinhandler.notificationType = 9;
                coinhandler.waitingRewardType = 0;
                coinhandler.waitingRewardValue = 0;
                coinhandler.NOTtitle = "Warning";
                coinhandler.NOTcontent = "You have already used cheatcode 02 in this game!";
                coinhandler.notificationShow();
            } else {
                coinhandler.waitingReward = true;
                coinhandler.notificationType = 2;
                // The gem reward uses type 2 with value 7, the same reward type that PromoHandler
                // uses for ad gems.
                coinhandler.waitingRewardType = 2;
                coinhandler.waitingRewardValue = 7;
                coinhandler.NOTtitle = "Cheat 02";
                coinhandler.NOTcontent = "You have activated a secret cheat code! You gain 7 gems!";
                PlayerPrefs.SetString("cheatcode2", "used");
                coinhandler.notificationShow();
            }
        }
    }
    void registercheatbutton(int num) {
    }
}
