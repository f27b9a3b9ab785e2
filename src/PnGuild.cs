/*
 * Shows one-time tutorial hints. Guild stores the hint type, sets its text for the system language
 * and activates the parent object that holds the panel. ClosePanel records that hint as used in
 * ManagerPlayerPref, so callers that check IsUsedGuild (as PnChooseBall does) skip it later, and
 * then hides the panel. The second play hint leads straight into the third, so the two appear back
 * to back in one opening. Start localizes only the tap-to-close label and leaves other languages
 * with the prefab's text.
 */
using UnityEngine;
using UnityEngine.UI;
public class PnGuild : MonoBehaviour {
    public Text txtGuild;
    TypeGuild typeGuildUse;
    ManagerPlayerPref managerPlayerPref;
    // Use this for initialization
    void Start () {
        // Caches the preference store that ClosePanel writes each used hint to.
        managerPlayerPref = ManagerPlayerPref.Instance;
        // Child 1 must hold the tap-to-close Text. Any language other than these three keeps the
        // prefab's label.
        if (Application.systemLanguage == SystemLanguage.Vietnamese)
        {
            transform.GetChild(1).GetComponent<Text>().text = "Chạm để đóng";
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            transform.GetChild(1).GetComponent<Text>().text = "点击关闭";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            transform.GetChild(1).GetComponent<Text>().text = "Toca para salir";
        }
    }
    public void Guild(TypeGuild typeGuild)
    {
        // The type is kept so ClosePanel knows which hint to record. A second Guild call before
        // closing overwrites it, so only the last hint shown gets recorded.
        typeGuildUse = typeGuild;
        // Every hint type follows the same pattern. Vietnamese, Chinese (both the generic and the
        // simplified value) and Spanish get their own strings. Unlike Start, any other language
        // falls back to English here instead of keeping the prefab text.
        if (typeGuild ==  TypeGuild.GuildConnect)
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                txtGuild.text = "Hãy kết nối các quả bóng cùng màu nằm cạnh nhau để phá hủy chúng";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                txtGuild.text = "连接相同颜色的球到对方旁边，以摧毁他们";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                txtGuild.text = "Conectar las bolas del mismo color junto a la otra con el fin de destruirlos";
            }
            else
            {
                txtGuild.text = "Let Connect balls same color next to each other to destroy them";
            }
        }
        else if (typeGuild == TypeGuild.GuildArrange)
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                txtGuild.text = "Xếp các quả bóng cùng màu trên một hàng (ngang, dọc, chéo) ít nhất là 5 quả bóng để phá hủy chúng";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                txtGuild.text = "安排至少5个球的上一行中的相同颜色的球（水平，垂直，对角），以破坏它们";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                txtGuild.text = "Organizar las bolas del mismo color en una fila (horizontal, vertical, diagonal) de al menos 5 bolas para destruir a";
            }
            else
            {
                txtGuild.text = "Arrange the same color balls on a row (horizontal, vertical, diagonal) at least 5 balls to destroy them";
            }
        }
        else if (typeGuild == TypeGuild.GuildPlay2)
        {
            // GuildPlay2 is the first of a pair: ClosePanel follows it with GuildPlay3 without
            // hiding the panel in between.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                txtGuild.text = "Nếu ăn được 6 quả bóng bạn sẽ được thưởng 1 quả boom, ăn được 7 quả bóng trở lên bạn được thưởng 1 viên kim cương ma thuật";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                txtGuild.text = "如果你吃了6球会被奖励1个水果热潮，吃7个或更多的球，你送1个红魔法钻石";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                txtGuild.text = "Si usted come 6 bola será recompensado 1 boom de la fruta, coma 7 o más bolas que obtiene 1 bono diamante mágico";
            }
            else
            {
                txtGuild.text = "If you eat 6 balls you will be rewarded with one boom, eat 7 or more and you will be rewarded with 1 magic diamond";
            }
        }
        else if (typeGuild == TypeGuild.GuildPlay3)
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                txtGuild.text = "Trong quá trình chơi bạn có thể dùng 4 sự trợ giúp ở phía dưới để vượt qua thử thách";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                txtGuild.text = "在玩的过程中，你可以使用有助于克服挑战";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                txtGuild.text = "En el curso del juego puede utilizar 4 ayuda en la parte inferior para superar los retos";
            }
            else
            {
                txtGuild.text = "During the game you can use 4 help below to overcome the challenge";
            }
        }
        else if (typeGuild == TypeGuild.GuildReplace1)
        {
            // GuildReplace1 asks the player to pick a ball to recolor. GuildReplace2 below covers
            // the next step, choosing the new color in the picker.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                txtGuild.text = "Hãy chọn 1 quả bóng nào đó để đổi màu";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                txtGuild.text = "选择一个特定的球改变颜色";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                txtGuild.text = "Seleccione una bola particular, para cambiar el color";
            }
            else
            {
                txtGuild.text = "Let choose a ball to change color";
            }
        }
        else if (typeGuild == TypeGuild.GuildReplace2)
        {
            // PnChooseBall shows this hint when its balls slide in for the Replace helper and the
            // hint has not been used yet.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                txtGuild.text = "Giờ bạn chọn quả bóng phía trên để đổi màu quả bóng vừa chạm";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                txtGuild.text = "现在你选择上面的球改变颜色正好击中球";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                txtGuild.text = "Ahora selecciona la pelota superior para cambiar el color acaba de golpear las bolas";
            }
            else
            {
                txtGuild.text = "Now you select the ball above to change the color of the ball touched";
            }
        }
        else if (typeGuild == TypeGuild.GuildPower)
        {
            // PnChooseBall shows this hint when its balls slide in for the Power helper and the
            // hint has not been used yet.
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                txtGuild.text = "Bạn hãy chọn quả bóng bên trên để nổ tất cả quả bóng có cùng màu với quả bóng đó";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                txtGuild.text = "选择你的球在顶部爆炸所有的球有颜色的那个球一样";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                txtGuild.text = "Selecciona el balón por encima de explotar todas las bolas tienen el mismo color que el balón";
            }
            else
            {
                txtGuild.text = "Pick the ball above to explode all balls of the same color with the ball";
            }
        }
        else if(typeGuild ==  TypeGuild.GuildCantUseHelper)
        {
            if (Application.systemLanguage == SystemLanguage.Vietnamese)
            {
                txtGuild.text = "Bạn không thể sử dụng 2 sự lựa chọn cùng một lúc. Hãy chạm tiếp vào sự trợ giúp đó để thoát khỏi trạng thái kích hoạt";
            }
            else if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                txtGuild.text = "你不能同时使用两种选择。触摸访问帮助它摆脱的激活状态";
            }
            else if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                txtGuild.text = "No se puede utilizar dos opciones al mismo tiempo. Toca el acceso a la ayuda para deshacerse del estado de activación";
            }
            else
            {
                txtGuild.text = "You can not use 2 choices at the same time. Touch that help to get rid of the activation state";
            }
        }
        // A type matching none of the branches leaves the previous text in place but still opens
        // the panel. The toggled object is the parent, so PnGuild must sit on a child of the
        // container being shown.
        transform.parent.gameObject.SetActive(true);
    }
    public void ClosePanel()
    {
        // The hint is recorded before any chaining, so GuildPlay2 is marked as used even though
        // the panel stays open for GuildPlay3.
        managerPlayerPref.MarkUsedGuild(typeGuildUse);
        if (typeGuildUse ==  TypeGuild.GuildPlay2)
        {
            // Showing GuildPlay3 replaces typeGuildUse. The next close therefore records
            // GuildPlay3 and, since it has no follow-up, hides the panel.
            Guild(TypeGuild.GuildPlay3);
        }else
        transform.parent.gameObject.SetActive(false);
    }
}
