/*
 * Shows one randomly chosen gameplay tip in the CCText tip, taking English or Russian text
 * according to the device language. The choice is made once, when the component starts, and
 * nothing later changes it.
 */
using UnityEngine;

public class TipText : MonoBehaviour {
    /// <summary>
    /// English tips. Its length sets the range of the random pick in Start, so adding or removing
    /// an entry changes which indexes can be drawn. An entry may embed System.Environment.NewLine
    /// to split a tip across two lines.
    /// </summary>
    private string[] TIPS =
                                     {
        "The Green Cherries hide a special Cherry Bonus!",
        "Upgrade the Magnet to collect more cherries from all over the course!",
        "The lightning button activates your Turbo Jetpack. Use it to make your bug ultra-fast and invincible!",
        "Use the lightning button to activate the Turbo Jetpack and become invincible!",
        "Complete the Daily Challenge for an extra Cherry Bonus!",
        "Collect the word of the day to complete the daily challenge!",
        "Did you know that if you play every day you can claim your daily free scratch card?",
        "Play every day and collect your daily bonus!",
        "Collect 10 cherries in a row to make a Combo!",
        "Upgrade your Bug and leave your friends behind!",
        "Never miss a Treasure Chest - it could hide all kinds of useful stuff!",
        "Jump to get a Treasure Box and receive a mystery reward.",
        "Unlock all bugs, using the melons and cherries that you collected!",
        "Did you know that each bug has its own special power? Play with Spox for double turbo boost!!!",
        "Complete goals to level up, unlock more powerful upgrades and run with new characters!",
        "Keep an eye on the goals! Completing goals helps you gain experience and level-up!",
        "Level up to increase your Score Multiplier!",
        "Use the Turbo Boost to make more and bigger combos!",
        "Don’t have enough melons? Get some from the store and keep playing!",
        "Upgrades can give you an incredible advantage!",
        "Did you know…? You can watch a video to resurrect your bug for the first time!",
        "Claim your free Scratch Card every day!",
        "Out of cherries?" + System.Environment.NewLine + "Go to the fruit market and get some for FREE!",
        "Upgrade your bug’s Turbo Boost to glide through course!",
        "Upgrade your Turbo recharge time so you can use the Turbo Boost more often!",
        "Do a Yellow Cherry Bonus upgrade to increase the bonus that you receive!",
        "Stay away from the ‘Myst’ power-down! If you pick it up, it will affect your eyesight!",
        "Try and dodge the ‘Drunk’ power-down as it will make you dizzy and disoriented! ‘Drunk’ will also reverse your bug’s controls!",
    };

/// <summary>
/// Russian tips, read at the same index that was drawn for TIPS, so the two arrays are paired by
/// position. A tip added, removed or reordered in one array needs the same change at the same
/// position in the other to keep the languages showing matching advice.
/// </summary>
private string[] TIPS_RUS = 
{
    "Зеленые вишни содержат особый вишенный бонус!",
    "Обновите магнит и соберите больше вишен со всего курса!",
    "Кнопка молнии активирует турбо-рюкзак." + System.Environment.NewLine + "Используйте его, чтобы сделать жука ультра-быстрым и неуязвимым!",
    "Используйте кнопку молнии, чтобы активировать турбо-рюкзак и стать неуязвимым!",
    "Выполните ежедневный вызов, чтобы получить дополнительный вишенный бонус!",
    "Соберите слово дня, чтобы выполнить ежедневный вызов!",
    "Знали ли вы, что если вы играете каждый день вы можете получить бесплатную ежедневную царапающую карту?",
    "Играйте каждый день и получите ежедневный бонус!",
    "Соберите 10 вишен подряд для комбо!",
    "Обновите жука и оставьте друзей позади!",
    "Не пропускайте сундуки с сокровищами." + System.Environment.NewLine + "Они могут содержать разные полезные вещи!",
    "Подпрыгните, чтобы получить коробку с таинственной наградой.",
    "Откройте всех жуков, используя дыни и вишни, собранные вами!",
    "Знали ли вы, что у каждого жука есть особая сила?" + System.Environment.NewLine + "Играйте Spox, чтобы получить двойное турбо-ускорение!",
    "Выполняйте цели, чтобы повысить уровень, открыть более мощные обновления и бежать новыми персонажами!",
    "Следите за целями! Выполнение целей даст вам опыт и повысит ваш уровень!",
    "Повысьте уровень, чтобы увеличить мультипликатор очков!",
    "Используйте турбо-ускорение, чтобы получать больше комбо!",
    "Не хватает дынь? Возьмите из магазина и играйте!",
    "Обновления дадут вам невероятное преимущество!",
    "Знали ли вы...? Вы можете смотреть видео каждый день, чтобы воскресить жука в первый раз!",
    "Возьмите бесплатную царапающую карту каждый день!",
    "Не хватает вишен? Пойдите на рынок и получите их бесплатно!",
    "Обновите турбо-ускорение, чтобы нестись по курсу!",
    "Обновите время перезагрузки турбо, чтобы использовать турбо-ускорение более часто!",
    "Обновите желтую вишню и увеличьте бонус!",
    "Берегитесь «тумана»! Если вы его возьмете, у вас ухудшится зрение!",
    "Попробуйте избегать «пъяниц»! Они кружат голову и дизориентируют!",
    "«Пъяницы» также инвертируют управление!",
};

    /// <summary>
    /// Text component that receives the chosen tip. It must be assigned in the scene, since Start
    /// writes to it whenever the language is English or Russian.
    /// </summary>
    public CCText tip;

    /// <summary>
    /// Runs once when the component starts, so the shown tip stays fixed for the life of this
    /// object.
    /// </summary>
    void Start() {
        // Random.Range with int arguments excludes the upper bound. With the 28 English tips, i
        // therefore runs from 0 to 27.
        int i = Random.Range(0, TIPS.Length);

        // Localizer.GetApplicationSystemLanguage is called once per branch. For any language other
        // than English or Russian, neither branch runs and tip keeps whatever text it already had.
        if (Localizer.GetApplicationSystemLanguage() == SystemLanguage.English) {
            tip.Text = TIPS[i];
        }
        else if (Localizer.GetApplicationSystemLanguage() == SystemLanguage.Russian) {
            // Uses the index drawn from TIPS.Length. A draw of 5 shows the sixth Russian entry,
            // which is paired with the sixth English one.
            tip.Text = TIPS_RUS[i];
        }
    }
}
