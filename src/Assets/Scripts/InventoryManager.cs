/*
 * Keeps the player's resource totals and their on-screen labels. UpdateInventory adds one
 * ChoiceResult's changes to the totals and then redraws every label through UpdateText.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryManager : MonoBehaviour
{
    public int money = 5;
    public int scraps = 2;
    public int food = 10;
    public int trust = 10;
    public int carCondition = 10;
    public int fuel = 10;

    [SerializeField] private Text moneyText;
    [SerializeField] private Text scrapsText;
    [SerializeField] private Text foodText;
    [SerializeField] private Text trustText;
    [SerializeField] private Text fuelText;
    [SerializeField] private Text carConditionText;
    [SerializeField] private DialogueManager dialogueManager;

    public void UpdateText()
    {
        moneyText.text = "Money: " + money.ToString();
        scrapsText.text = "Scraps: " + scraps.ToString();
        foodText.text = "Food: " + food.ToString();
        trustText.text = "Trust: " + trust.ToString();
        fuelText.text = "Fuel: " + fuel.ToString();
        carConditionText.text = "CarHP: " + carCondition.ToString();


    }

    /// <summary>
    /// Changes are added with no bounds, so totals can go negative. For example, food 10 with a
    /// choice of food -12 gives -2. Manager_System_Event then sees this as food at or below zero.
    /// </summary>
    public void UpdateInventory(ChoiceResult choice)
    {
        money += choice.money;
        scraps += choice.scraps;
        food += choice.food;
        trust += choice.trust;
        carCondition += choice.carCondition;
        fuel += choice.fuel;


        UpdateText();
    }



}
