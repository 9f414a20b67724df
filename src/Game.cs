/*
 * Holds the model, view and controller references that every GameElements subclass reaches through
 * its game property.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public Model model;
    public View view;
    public Controller controller;
}
